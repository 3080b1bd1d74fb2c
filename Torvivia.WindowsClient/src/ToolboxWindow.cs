using System.Drawing;
using System.Windows.Forms;
using LorvoMex;

namespace Torvivia.WindowsClient
{
    /// <summary>
    /// Window hosting a second toolbox when the toolbox is not embedded in the main form: docked
    /// to the right edge of the main form (following it, width kept in
    /// <see cref="TorviviaClientSettings.ToolboxDockedWidth"/>) or standing alone (bounds kept in
    /// <see cref="TorviviaClientSettings.ToolboxBounds"/>). Closing it embeds the toolbox again.
    /// </summary>
    public sealed class ToolboxWindow : TorviviaClientForm
    {
        private const int DefaultWidth = 300;

        private ToolboxState _state = ToolboxState.Embedded;
        private bool _placing;

        public ToolboxWindow()
        {
            InitializeComponent();
        }

        internal ToolboxControl ToolboxControl
        {
            get { return toolboxControl; }
        }

        /// <summary>
        /// Shows the window docked to, or standing beside, its owner.
        /// </summary>
        internal void Show(Form owner, ToolboxState toolboxState)
        {
            _state = toolboxState;
            if (Owner != owner)
                Owner = owner;
            Place();
            if (!Visible)
                Show();
        }

        /// <summary>
        /// Follows the owner while docked; called when the main form moves or changes its size.
        /// </summary>
        internal void UpdateLocationAndSize()
        {
            if (Visible && _state == ToolboxState.Docked)
                Place();
        }

        private void Place()
        {
            _placing = true;
            try
            {
                if (_state == ToolboxState.Docked && Owner != null)
                {
                    var width = TorviviaClientSettings.ToolboxDockedWidth > 0 ? TorviviaClientSettings.ToolboxDockedWidth : DefaultWidth;
                    Bounds = new Rectangle(Owner.Right, Owner.Top, width, Owner.Height);
                }
                else if (_state == ToolboxState.StandAlone)
                {
                    var bounds = TorviviaClientSettings.ToolboxBounds;
                    if (bounds.Width > 0 && bounds.Height > 0)
                        Bounds = bounds;
                    else if (Owner != null)
                        Bounds = new Rectangle(Owner.Right - DefaultWidth, Owner.Top, DefaultWidth, Owner.Height);
                }
            }
            finally
            {
                _placing = false;
            }
        }

        protected override void SetResources()
        {
            Text = ResourceStrings.Get("ToolboxWindow.Title");
        }

        protected override void OnSizeChanged(System.EventArgs e)
        {
            base.OnSizeChanged(e);
            SaveBounds();
        }

        protected override void OnLocationChanged(System.EventArgs e)
        {
            base.OnLocationChanged(e);
            SaveBounds();
        }

        private void SaveBounds()
        {
            if (_placing || !Visible || WindowState != FormWindowState.Normal)
                return;
            if (_state == ToolboxState.Docked)
                TorviviaClientSettings.ToolboxDockedWidth = Width;
            else if (_state == ToolboxState.StandAlone)
                TorviviaClientSettings.ToolboxBounds = Bounds;
        }

        /// <summary>
        /// Closing by the user embeds the toolbox in the main form again; the window itself is only
        /// hidden, it lives as long as the main form.
        /// </summary>
        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            base.OnFormClosing(e);
            if (e.CloseReason == CloseReason.UserClosing && Program.MainForm != null && !Program.MainForm.IsDisposed)
            {
                e.Cancel = true;
                Program.MainForm.SetToolboxState(ToolboxState.Embedded);
            }
        }

        #region Designer Created Code

        private void InitializeComponent()
        {
            toolboxControl = new ToolboxControl();
            controlsPanel.SuspendLayout();
            SuspendLayout();

            controlsPanel.Controls.Add(toolboxControl);
            controlsPanel.Size = new Size(DefaultWidth, 600);
            // 
            // toolboxControl
            // 
            toolboxControl.Dock = DockStyle.Fill;
            toolboxControl.Name = "toolboxControl";
            toolboxControl.TabIndex = 0;
            // 
            // ToolboxWindow
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            ClientSize = new Size(DefaultWidth + 10, 635);
            MinimumSize = new Size(200, 300);
            Name = "ToolboxWindow";
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.Manual;
            Text = "Toolbox";

            controlsPanel.ResumeLayout(false);
            ResumeLayout(false);
        }

        #endregion

        #region Designer Created Fields

        private ToolboxControl toolboxControl;

        #endregion
    }
}
