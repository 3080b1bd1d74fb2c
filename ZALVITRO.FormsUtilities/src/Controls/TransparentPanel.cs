using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using JetBrains.ReSharper.Annotations;

namespace ZALVITRO.FormsUtilities.Controls
{
    /// <summary>
    /// Panel whose background is transparent by default, so the parent's background shows through.
    /// </summary>
    [PublicAPI]
    public class TransparentPanel : Panel
    {
        public TransparentPanel()
        {
            SetStyle(ControlStyles.SupportsTransparentBackColor | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw, true);
            BackColor = Color.Transparent;
        }

        [DefaultValue(typeof(Color), "Transparent")]
        public override Color BackColor
        {
            get { return base.BackColor; }
            set { base.BackColor = value; }
        }
    }

    /// <summary>
    /// A transparent panel that a container creates and places itself (e.g. the halves of
    /// <see cref="TransparentRelativeHorizontalSplitPanel"/>).
    /// </summary>
    [PublicAPI, ToolboxItem(false)]
    public sealed class TransparentChildPanel : TransparentPanel
    {
    }
}
