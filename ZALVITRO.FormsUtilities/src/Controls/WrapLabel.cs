/*
 * Keeps the label's width fixed and sets its height to fit the wrapped text whenever it is resized
 * or its text changes.
 */
using System;
using System.ComponentModel;
using JetBrains.ReSharper.Annotations;

namespace ZALVITRO.FormsUtilities.Controls
{
    /// <summary>
    /// Control for wrapping text in multiple lines. Makes no sence to set <see cref="LabelBase.AutoSize"/> to <see langword="true"/>, because of the control texts width depends on resulting width.
    /// </summary>
    public sealed class WrapLabel : LabelBase
    {
        private IContainer components;

        public WrapLabel()
        {
            // AutoSize would let the width follow the text, while the height here is derived from
            // the width.
            AutoSize = false;
            UseMnemonic = false;
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            // Passing the current width with height 0 asks for the height the text needs when
            // wrapped at that width.
            Height = GetPreferredSize(new System.Drawing.Size(Width, 0)).Height;
        }

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            Height = GetPreferredSize(new System.Drawing.Size(Width, 0)).Height;
        }

        /// <summary>
        /// Hidden from the designer and property grid, so it stays at the false set in the
        /// constructor unless code changes it.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DefaultValue(false)]
        public override bool AutoSize
        {
            get { return base.AutoSize; }
            set { base.AutoSize = value; }
        }

        [UsedImplicitly]
        [DefaultValue(false)]
        public bool UseMnemonic
        {
            get { return base.UseMnemonic; }
            set { base.UseMnemonic = value; }
        }

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
        }
    }
}
