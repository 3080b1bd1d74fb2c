using System;
using System.Runtime.ConstrainedExecution;
using System.Runtime.InteropServices;
using System.Security.Permissions;

namespace Torvivia.WindowsClient
{
    #pragma warning disable 1591
    public static class WinApi
    {
        /// <summary>
        /// The IsOS code checked by IsServerOs.
        /// </summary>
        private const Int32 OsAnyServer = 29;

        /// <summary>
        ///   Determines if the current OS matches the given type. 
        /// </summary>
        /// <param name="os">OS type to test against the current OS.</param>
        /// <returns>
        ///   True if the OS is the requested type.
        /// </returns>
        [DllImport("shlwapi.dll", SetLastError = true, EntryPoint = "#437")]
        static extern bool IsOS(Int32 os);

        /// <summary>
        ///   Determines if the current OS is a Windows Server release.
        /// </summary>
        /// <returns>
        ///   True if the OS is any version of Windows Server.
        /// </returns>
        public static bool IsServerOs()
        {
            try
            {
                return IsOS(OsAnyServer);
            }
            catch (DllNotFoundException)
            {
                // shlwapi is Windows' own; a runtime without it (Mono) runs on no Windows Server.
                return false;
            }
        }
    }
}
