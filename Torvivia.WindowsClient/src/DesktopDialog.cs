/*
 * A hidden, borderless one-pixel form that owns the tray icon and animates it while synchronizing
 * runs. The static constructor creates and shows the single instance. Its Load handler hides the
 * form and starts a thread that steps through TorviviaIcons.BusyIcons every 166 ms while
 * Program.MainForm.IsRunning. The Synchronizing setter passes its value through InvokeAction to
 * SetSynchronizing, which shows or hides the icon under the lock the animation thread also takes.
 */
namespace Torvivia.WindowsClient
{
    using System;
    using System.Threading;
    using System.Windows.Forms;
    using ZALVITRO.FormsUtilities;

    public sealed class DesktopDialog : Form
    {
        #region Construction

        /// <summary>
        /// Index of the next busy frame; it wraps to 0 after the last one.
        /// </summary>
        int _iconNo;
        static readonly DesktopDialog Instance;

        System.ComponentModel.IContainer components;
        NotifyIcon notifyIcon;

        DesktopDialog()
        {
            InitializeComponent();
            notifyIcon.Icon = TorviviaIcons.Torvivia;
        }

        void DesktopDialogLoad(object sender, EventArgs e)
        {
            Hide();


            new Thread(() =>
            {
                // The thread polls every 20 ms until the form is Created before it touches the
                // icon.
                while (!Created)
                    Thread.Sleep(20);

                while (Program.MainForm.IsRunning)
                {
                    Thread.Sleep(166);

                    // This re-check after the sleep ends the thread without drawing one more frame
                    // once the main form stops.
                    if (!Program.MainForm.IsRunning)
                        return;

                    try
                    {
                        lock(_sync)
                        {
                            // While the icon is hidden, the frame is skipped and the index stays
                            // where it was.
                            if (!notifyIcon.Visible)
                                continue;

                            // With n busy icons, this shows index 0 to n-1 in turn and then starts
                            // again at 0.
                            notifyIcon.Icon = TorviviaIcons.BusyIcons[_iconNo++];

                            if (_iconNo == TorviviaIcons.BusyIcons.Length)
                                _iconNo = 0;
                        }
                    }
                    catch (Exception ex)
                    {
                        if (ex is ThreadAbortException)
                            throw;
                    }
                }
            }).Start();
        }

        #endregion

        /// <summary>
        /// Serializes icon visibility changes with the animation step.
        /// </summary>
        readonly object _sync = new object();

        void SetSynchronizing(bool value)
        {
            lock(_sync)
            {
                notifyIcon.Visible = value;
            }
        }

        static DesktopDialog()
        {
            Instance = new DesktopDialog();
            Instance.Show();
        }

        internal static bool Synchronizing
        {
            set
            {
                // After the instance is disposed, the value is silently dropped.
                if (!Instance.IsDisposed) Instance.InvokeAction<bool>(Instance.SetSynchronizing, value, false);
            }
        }

        #region Windows Form Designer generated code

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();

            base.Dispose(disposing);
        }

        void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(DesktopDialog));
            notifyIcon = new NotifyIcon(components);
            SuspendLayout();
            //
            // notifyIcon
            //
            notifyIcon.Text = "torvivia Desktop";
            //
            // DesktopDialog
            //
            ClientSize = new System.Drawing.Size(1, 1);
            ControlBox = false;
            FormBorderStyle = FormBorderStyle.None;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "DesktopDialog";
            ShowIcon = false;
            ShowInTaskbar = false;
            SizeGripStyle = SizeGripStyle.Hide;
            Text = "Desktop";
            WindowState = FormWindowState.Minimized;
            Load += DesktopDialogLoad;
            ResumeLayout(false);
        }

        #endregion

    }
}
