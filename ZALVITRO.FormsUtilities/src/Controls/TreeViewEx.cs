/*
 * Extends TreeView with an event raised when the Apps (context menu) key is pressed. It also
 * handles a double click on a node's checkbox as one toggle that raises BeforeCheck and
 * AfterCheck.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using ZALVITRO.Utilities;

namespace ZALVITRO.FormsUtilities.Controls
{
    public class TreeViewEx : TreeView
    {
        [Category("Key")]
        public event EventHandler ProcessingAppsKeyStarted;

        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // The event is raised before base processing, and the base result is still returned,
            // so the key is not consumed here.
            if (keyData == Keys.Apps)
                ProcessingAppsKeyStarted.InvokeEvent(this);
            return base.ProcessCmdKey(ref msg, keyData);
        }

        protected override void WndProc(ref Message m)
        {
            if (m.Msg == 0x0203) { // identified double click
                if (this.CheckBoxes) {
                    // filter out this check box double click
#pragma warning disable 675
                    // ReSharper disable once PossibleLossOfFraction
                    int x = (int) (m.LParam.ToInt32() & 0xffff);
                    // LParam packs client coordinates: the low 16 bits hold x and the next 16 hold
                    // y.
                    int y = (int) (m.LParam.ToInt32() >> 16 & 0xffff);
#pragma warning restore
                    var info = HitTest(x, y);
                    if (info.Node != null && info.Location == TreeViewHitTestLocations.StateImage) {
                        var cancelEvent = new TreeViewCancelEventArgs(info.Node, false, TreeViewAction.ByMouse);
                        OnBeforeCheck(cancelEvent);
                        if (!cancelEvent.Cancel) {
                            info.Node.Checked = !info.Node.Checked;
                            OnAfterCheck(new TreeViewEventArgs(info.Node, TreeViewAction.ByMouse));
                        }
                        // Returning without calling base.WndProc keeps the native handler from
                        // also processing this double click.
                        m.Result = IntPtr.Zero;
                        return;
                    }
                }
            }
            base.WndProc(ref m);
        }
    }
}
