/*
 * Declares an existing IUnknown-based COM interface by its IID, so the runtime can cast COM
 * objects to it or expose a managed implementation of it to native callers.
 */
using System.Diagnostics.CodeAnalysis;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;

namespace ZALVITRO.FormsUtilities
{
    [SuppressMessage("Microsoft.Interoperability", "CA1405:COMVisibleTypeBaseTypesShouldBeCOMVisible")]
    [SuppressMessage("Microsoft.Interoperability", "CA1403:AutoDualClassInterfaceTypeShouldNotBeUsed")]
    [ComImport]
    [Guid("3D8B0590-F691-11d2-8EA9-006097DF5BD4")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    interface IAsyncOperation
    {
        /// <summary>
        /// With ComImport and InterfaceIsIUnknown, methods map to vtable slots in declaration
        /// order, so reordering or inserting members breaks every call.
        /// </summary>
        void SetAsyncMode ([In] int fDoOpAsync);
        void GetAsyncMode (out int pfIsOpAsync);
        void StartOperation ([In] IBindCtx pbcReserved);
        void InOperation (out int pfInAsyncOp);
        void EndOperation ([In] int hResult, [In] IBindCtx pbcReserved, [In] uint dwEffects);
    }
}
