/*
 * Impersonates the given Windows identity on the calling thread from construction until Dispose;
 * with a null identity, neither step does anything.
 */
using System;
using System.Security.Principal;
using JetBrains.ReSharper.Annotations;

namespace ZALVITRO.Utilities {
	/// <summary>
	/// Usage: using(var windowsIdentitySpoof=new WindowsIdentitySpoof(windowsIdentity)){...
	/// </summary>
	public class WindowsIdentitySpoof:IDisposable {
		private readonly WindowsImpersonationContext _windowsImpersonationContext;
		public WindowsIdentitySpoof([CanBeNull] WindowsIdentity windowsIdentity) {
			if(windowsIdentity!=null) {
				_windowsImpersonationContext=windowsIdentity.Impersonate();
			}
		}

		/// <summary>
		/// Undo reverts to the previous identity before the context is disposed.
		/// </summary>
		public void Dispose() {
			if(_windowsImpersonationContext!=null) {
				_windowsImpersonationContext.Undo();
				_windowsImpersonationContext.Dispose();
			}
		}
	}
}
