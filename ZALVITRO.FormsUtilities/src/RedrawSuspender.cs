/*
 * Disposable scope that stops a control from repainting: the constructor sends WM_SETREDRAW with 0
 * through the default window procedure, and Dispose sends it with 1 and then invalidates so the
 * skipped painting happens.
 */
using System;
using System.Windows.Forms;

namespace ZALVITRO.FormsUtilities {
  internal sealed class RedrawSuspender : IDisposable {
    private const int WM_SETREDRAW = 0x000B;

    internal RedrawSuspender(Control control) {
      // A null control or an OS major version below 6 leaves _control null, which makes the whole
      // scope a no-op.
      if (control == null || Environment.OSVersion.Version.Major < 6) return;

      _control = control;
      SuspendRedraw();
    }

    void IDisposable.Dispose() {
      if (_control == null) return;

      ResumeRedraw();
      // Clearing the field makes a second Dispose do nothing.
      _control = null;
    }

    private void SuspendRedraw() {
      if (_control == null) return;

      var msgSuspendUpdate = Message.Create(_control.Handle, WM_SETREDRAW, IntPtr.Zero, IntPtr.Zero);
      var window           = NativeWindow.FromHandle(_control.Handle);

      window.DefWndProc(ref msgSuspendUpdate);
    }

    private void ResumeRedraw() {
      if (_control == null) return;

      var param          = new IntPtr(1);
      var msgResumeUpdate = Message.Create(_control.Handle, WM_SETREDRAW, param, IntPtr.Zero);
      var window          = NativeWindow.FromHandle(_control.Handle);

      window.DefWndProc(ref msgResumeUpdate);
      _control.Invalidate();
    }

    private Control _control;
  }
}
