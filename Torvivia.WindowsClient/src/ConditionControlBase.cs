/*
 * A user control base class whose two virtual members throw InvalidOperationException unless a
 * subclass overrides them, so derived controls must supply both.
 */
using System;
using Torvivia.WindowsClient.TorviviaServiceReference;
using ZALVITRO.FormsUtilities.Controls;

namespace Torvivia.WindowsClient
{
    public class ConditionControlBase : UserControlEx
    {
        public virtual Condition ToCondition(bool showError)
        {
            throw new InvalidOperationException();
        }

        public virtual void SetFocus()
        {
            throw new InvalidOperationException();
        }
    }
}
