/*
 * Lets the user choose a color, starting from one passed to the constructor, and exposes the
 * picker's current choice through Color. The OK and Cancel buttons set DialogResult on mouse-up
 * only when WndProc has recorded that same button as the one under a left-button-down
 * notification. Mouse-down on either button clears that record.
 */
namespace Torvivia.WindowsClient
{
    using System.Drawing;
    using System.Windows.Forms;

    using ZALVITRO.Utilities;
    using LanbeVo;
    using Resources = LorvoMex;

    internal sealed partial class ColorPickerDialog : TorviviaClientForm
    {
        /// <summary>
        /// Button recorded by WndProc for the last left-button-down notification, or null; the
        /// button mouse handlers read and clear it.
        /// </summary>
        private Button _clickedButton;

        private ColorPickerDialog()
        : base()
        {
            InitializeComponent();

            okButton.MouseDown += (sender, args) => _clickedButton = null;
            cancelButton.MouseDown += (sender, args) => _clickedButton = null;

            // DialogResult is set here only when the recorded button is this one; otherwise this
            // handler changes nothing.
            okButton.MouseUp += (sender, args) =>
                { if (ReferenceEquals(_clickedButton, okButton)) DialogResult = DialogResult.OK; };
            cancelButton.MouseUp += (sender, args) =>
                { if (ReferenceEquals(_clickedButton, cancelButton)) DialogResult = DialogResult.Cancel; };
        }

        internal ColorPickerDialog(Color color)
        : this()
        {
            colorPicker.SelectedColor = color;
        }

        internal Color Color
        {
            get { return colorPicker.SelectedColor; }
        }

        protected override void SetResources()
        {
            Text = Resources.ResourceStrings.Get("ColorPickerDialog.Title");
        }

        protected override void WndProc(ref Message m)
        {
            const int WM_PARENTNOTIFY = 0x210;
            const int WM_LBUTTONDOWN = 0x201;

            if (m.Msg == WM_PARENTNOTIFY)
            {
                if (m.WParam.ToInt32() == WM_LBUTTONDOWN)
                {
                    // LParam holds the click point in this form's client coordinates. It is
                    // converted through screen coordinates into the panel's own, so the panel's
                    // child lookup finds the button under the pointer.
                    var p = m.LParam.ToPoint();
                    var c = GetChildAtPoint(p);
                    var panel = c as ControlsPanel;
                    if (panel != null)
                        _clickedButton = panel.GetChildAtPoint(panel.PointToClient(PointToScreen(p))) as Button;
                    else
                        _clickedButton = null;
                }
            }
            base.WndProc(ref m);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }
    }
}
