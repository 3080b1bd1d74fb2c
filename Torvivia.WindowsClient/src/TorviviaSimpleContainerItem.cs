/*
 * Pairs a caption label with a control for a simple container. GetText reads the control's current
 * Text at call time.
 */
using ZALVITRO.FormsUtilities.Controls;
using System.Windows.Forms;

namespace Torvivia.WindowsClient
{
    public class TorviviaSimpleContainerItem : ISimpleContainerItem
    {
        private readonly LabelBase _caption;
        private readonly Control _control;

        public TorviviaSimpleContainerItem(string caption, Control c)
        {
            _caption = new LabelBase { Text = caption };
            _control = c;
        }

        public string GetText()
        {
            return _control.Text;
        }

        public Label GetCaption()
        {
            return _caption;
        }

        public Control GetControl()
        {
            return _control;
        }
    }
}
