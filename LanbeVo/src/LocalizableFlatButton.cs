/*
 * Lets each button instance carry its own Localize delegate, which SetResourceStrings hands to
 * InvokeAction with false.
 */
using System;
using System.Windows.Forms;
using ZALVITRO.FormsUtilities;
using ZALVITRO.FormsUtilities.Controls;

namespace LanbeVo
{
    public class LocalizableFlatButton : FlatButton, ILocalizable
    {
        public Action Localize;

        public void SetResourceStrings() =>
            this.InvokeAction(Localize, false);
    }
}
