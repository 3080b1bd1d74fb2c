/*
 * A designer row for one stamp line with font and colour buttons. Clicking the row or its panel
 * selects it, and each button selects the row and opens a dialog whose result is written into the
 * row definition and mirrored in the button's tooltip. The definition comes from StampRowDef,
 * which throws here, so only subclasses overriding it can use the buttons.
 */
using System;
using System.Windows.Forms;
using LanbeVo;
using ZALVITRO.FormsUtilities;
using System.Drawing;
using System.ComponentModel;
using GarleVia;
using ZALVITRO.Utilities;

namespace Torvivia.WindowsClient
{
    public class VisualStampRow : VisualStampRowBase
    {

        #region Standard-Code

        private IContainer components;

        private IconButton fontButton;
        private IconButton colorButton;

        protected Panel controlsPanel;
        private ToolTip toolTip;


        /// <summary>
        /// Throws unless overridden; both button handlers read and write through it.
        /// </summary>
        protected virtual TorviviaVisualStampRowDef StampRowDef
        {
            get { throw new InvalidOperationException(); }
        }

        internal virtual TorviviaVisualStampRowDef GetStampRowDef()
        {
            throw new InvalidOperationException();
        }

        /// <summary>
        /// Passes no designer to the base, so neither width nor tooltips are set.
        /// </summary>
        protected VisualStampRow(IContainer container)
            : base(null)
        {
            container.Add(this);
            InitializeComponent();
        }

        protected VisualStampRow(IContainer container, VisualStampDesigner stampDesigner, string font, ColorValue color)
            : base(stampDesigner)
        {
            container.Add(this);
            InitializeComponent();
            // Fills the designer's inner width, e.g. a 320 wide designer with 10 padding on each
            // side gives 300.
            Width = stampDesigner.Width - stampDesigner.Padding.Horizontal;
            PerformLayout();
            toolTip.SetToolTip(fontButton, font);
            // The colour tooltip goes through ColorTool.AsKnownColor, as the colour dialog's
            // initial value does.
            toolTip.SetToolTip(colorButton, ColorTool.AsKnownColor(color.ToColor(true)).ToColorString());
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            // The images assigned in InitializeComponent are replaced once the control loads.
            fontButton.Image = Images16.Font.Image;
            colorButton.Image = Images16.Palette.Image;
        }

        protected override void OnClick(EventArgs e)
        {
            Selected = true;
        }

        private void ControlsPanelMouseClick(object sender, MouseEventArgs e)
        {
            Selected = true;
        }

        private void FontButtonClick(object sender, EventArgs e)
        {
            Selected = true;
            // The dialog starts from the font currently stored in the definition.
            var fontDialog = new FontDialog { Font = StampRowDef.Font.ToFont() };
            if (fontDialog.ShowDialog() != DialogResult.OK)
                return;

            // The chosen font is stored as a string in the definition and shown as the tooltip in
            // one step.
            toolTip.SetToolTip(fontButton, StampRowDef.Font = fontDialog.Font.ToFontString());
            // Double-column rows keep their second font equal to the first.
            var def = StampRowDef as TorviviaVisualStampDoubleColumnRowDef;
            if (def != null)
                def.Font2 = StampRowDef.Font;
        }

        private void ColorButtonClick(object sender, EventArgs e)
        {
            Selected = true;
            // The dialog starts from the definition's colour, passed through AsKnownColor.
            var colorDialog = new ColorPickerDialog(ColorTool.AsKnownColor(StampRowDef.Color.ToColor(true)));
            if (colorDialog.ShowDialog() != DialogResult.OK)
                return;

            StampRowDef.Color = colorDialog.Color.ToColorValue();
            // Double-column rows keep their second colour equal to the first.
            var def = StampRowDef as TorviviaVisualStampDoubleColumnRowDef;
            if (def != null)
                def.Color2 = StampRowDef.Color;
            toolTip.SetToolTip(colorButton, colorDialog.Color.ToColorString());
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.controlsPanel = new System.Windows.Forms.Panel();
            this.fontButton = new LanbeVo.IconButton();
            this.colorButton = new LanbeVo.IconButton();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.SuspendLayout();
            // 
            // controlsPanel
            // 
            this.controlsPanel.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.controlsPanel.Location = new System.Drawing.Point(3, 0);
            this.controlsPanel.Name = "controlsPanel";
            this.controlsPanel.Size = new System.Drawing.Size(238, 32);
            this.controlsPanel.TabIndex = 0;
            this.controlsPanel.MouseClick += new System.Windows.Forms.MouseEventHandler(this.ControlsPanelMouseClick);
            // 
            // fontButton
            // 
            this.fontButton.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.fontButton.Image = global::Torvivia.WindowsClient.DefaultImage16.Font;
            this.fontButton.Location = new System.Drawing.Point(245, 4);
            this.fontButton.Name = "fontButton";
            this.fontButton.TabIndex = 1;
            this.fontButton.UseVisualStyleBackColor = true;
            this.fontButton.Click += new System.EventHandler(this.FontButtonClick);
            // 
            // colorButton
            // 
            this.colorButton.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.colorButton.Image = global::Torvivia.WindowsClient.DefaultImage16.Palette;
            this.colorButton.Location = new System.Drawing.Point(273, 4);
            this.colorButton.Name = "colorButton";
            this.colorButton.TabIndex = 2;
            this.colorButton.UseVisualStyleBackColor = true;
            this.colorButton.Click += new System.EventHandler(this.ColorButtonClick);
            // 
            // VisualStampRow
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.colorButton);
            this.Controls.Add(this.fontButton);
            this.Controls.Add(this.controlsPanel);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "VisualStampRow";
            this.Size = new System.Drawing.Size(300, 32);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
