/*
 * Raises FirstTimeVisible once, on the first VisibleChanged where the control is visible and not
 * being disposed.
 */
using System;
using System.Windows.Forms;
using ZALVITRO.Utilities;

namespace ZALVITRO.FormsUtilities.Controls
{
    public class UserControlEx : UserControl
    {
        private bool _initialized;

        public UserControlEx()
        {
            VisibleChanged += OnVisibleChanged;
        }

        private void OnVisibleChanged(object sender, EventArgs eventArgs)
        {
            if (!_initialized && Visible && !Disposing)
            {
                try
                {
                    FirstTimeVisible.InvokeEvent(this);
                }
                finally
                {
                    // Set in finally, so a handler that throws is not run again on later
                    // visibility changes.
                    _initialized = true;
                }
            }
        }

        // ReSharper disable once MemberCanBePrivate.Global
        protected event EventHandler FirstTimeVisible;
    }
}
