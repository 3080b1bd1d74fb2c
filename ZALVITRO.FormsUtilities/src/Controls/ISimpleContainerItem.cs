/*
 * Declares an item that supplies its text, a caption label and a control.
 */
using System.Windows.Forms;

namespace ZALVITRO.FormsUtilities.Controls {
    public interface ISimpleContainerItem {
        string GetText();
        Label GetCaption();
        Control GetControl();
    }
}
