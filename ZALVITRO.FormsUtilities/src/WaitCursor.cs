/*
 * Sets the wait cursor for the span of a using block and puts the earlier cursor back on Dispose.
 * Given a control, it also sets that control's UseWaitCursor and later restores the old value.
 */
using System;
using System.Windows.Forms;
using JetBrains.ReSharper.Annotations;

namespace ZALVITRO.FormsUtilities
{
    /// <summary>
    /// Shows the wait cursor (over the control, if one is given) until disposed, then the cursor
    /// shown before.
    /// </summary>
    [PublicAPI]
    public sealed class WaitCursor : IDisposable
    {
        private readonly Cursor _previousCursor;
        private readonly Control _control;
        private readonly bool _previousUseWaitCursor;

        public WaitCursor()
        {
            _previousCursor = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;
        }

        public WaitCursor([CanBeNull] Control control)
            : this()
        {
            _control = control;
            // A null control leaves only the global cursor change in place.
            if (control == null)
                return;
            _previousUseWaitCursor = control.UseWaitCursor;
            control.UseWaitCursor = true;
        }

        public void Dispose()
        {
            // A control disposed meanwhile is skipped; the global cursor is restored either way.
            if (_control != null && !_control.IsDisposed)
                _control.UseWaitCursor = _previousUseWaitCursor;
            Cursor.Current = _previousCursor;
        }
    }
}
