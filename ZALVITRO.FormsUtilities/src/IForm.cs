/*
 * Lets callers add a Windows Forms control to a form without knowing the form's concrete type.
 */
using System.Diagnostics.CodeAnalysis;
using System.Windows.Forms;

namespace ZALVITRO.FormsUtilities
{
    public interface IForm
    {
        void AddControl (Control control);
    }
}
