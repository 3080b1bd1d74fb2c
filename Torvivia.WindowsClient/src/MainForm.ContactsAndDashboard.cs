using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using LanbeVo;
using LorvoMex;
using Torvivia.WindowsClient.TorviviaServiceReference;

namespace Torvivia.WindowsClient
{
    internal sealed partial class MainForm : TorviviaClientForm
    {
        /// <summary>
        /// Supplies one page of rows to the contacts view: startIndex and count select a window
        /// over the invitation entry followed by all contacts.
        /// </summary>
        IDataRow[] GetContacts(int startIndex, int count)
        {
            // The invitation entry is always row 0, so contact rows are shifted by one index.
            List<IDataRow> contacts = new List<IDataRow> { new NewInvitationMenuItemRow() };

            contacts.AddRange(Contacts.GetContacts(true));
            // Counts the invitation entry too, so with 5 contacts the view holds 6 items.
            contactsDataView.MaxItemCount = contacts.Count;
            return contacts.Skip(startIndex).Take(count).ToArray();
        }

        private void ShowMessages()
        {
            var selected = contactsDataView.SelectedRows<IDataRow>();
            // Zero or several selected rows open the general contacts panel instead of a single
            // conversation.
            if (selected.Length != 1)
            {
                Toolbox.Show(Contacts.Instance, null, true, ToolboxTab.None);
                return;
            }
            var item = selected[0];
            if (item is TorviviaUser user)
            {
                Toolbox.Show(user, null, true, ToolboxTab.Messages);
                Toolbox.FocusMessageControl();
            }
            else if (item is MenuItemRow menuItem)
            {
                // Menu rows such as the invitation entry run their own action instead of opening
                // messages.
                menuItem.MenuAction();
            }
        }

        private void ContactsDataViewItemDrag(object sender, ItemDragEventArgs e)
        {
            // Drags every selected row, including a menu row if it is selected.
            DoDragDrop(contactsDataView.SelectedRows<IDataRow>(), DragDropEffects.Link);
        }
        /// <summary>
        /// Action to apply when the user change the selection of contact.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void ContactsDataViewSelectionChanged(object sender, EventArgs e)
        {
            // Under Mono the list raises it while the closing window disposes it, when the toolbox's tabs are gone:
            // the error ended the disposal, and with it Program.Main's Application.Run.
            if (_endApp)
                return;
            ClearContextMenuItems();
            // update the context menu
            IToolboxItem objectHandled;
            // Only user rows are taken, so a selected invitation entry counts as no selection
            // here.
            var items = contactsDataView.SelectedRows<TorviviaUser>();
            switch (items.Length)
            {
                case 0:
                    objectHandled = Contacts.Instance;
                    break;
                case 1:
                    objectHandled = items[0];
                    break;
                default:
                    // Several users are wrapped together so the menu and panel act on all of them.
                    objectHandled = new ContactCollection(items);
                    break;
            }
            WinformsTools.CreateContextMenu(objectHandled, generalCtxMenu, SetMenuItemChangedEvent, null);

            // update toolbox if necessary
            if (sender != null && Toolbox.ShowsMembersTab == false)
            {
                Toolbox.Show(objectHandled, null, true, ToolboxTab.None);
            }
            // Keeps focus on the list after the side panel has been shown.
            contactsDataView.Select();
        }

        private void ContactsDataViewDoubleClick(object sender, EventArgs e)
        {
            ShowMessages();
        }

        private void ContactsDataViewEnterKeyPressed(object sender, EventArgs e)
        {
            ShowMessages();
        }
        private void ContactsDataViewSizeChanged(object sender, EventArgs e)
        {
            contactsDataView.RefreshDisplay(false, false);
        } 
        #region -- Dashboard --

        private void DashboardConstruct()
        {
            dashboardButton.Image = Images16.Dashboard.Image;
        }

        private void DashboardButtonClick(object sender, EventArgs e)
        {
            ShowDashBoard();
        }

        private void ShowDashBoard()
        {
            mainContentControl.Visible = groupControlPanel.Visible = false;
            dashboard.Visible = true;
        }

        #endregion // -- Dashboard --

        /// <summary>
        /// Sets resources of control buttons
        /// </summary>
        private void SetDashboardResources()
        {           
            toolTip.SetToolTip(dashboardButton, ResourceStrings.Get("MainForm.CockpitButton.ToolTip"));
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                // Mono's NotifyIcon joins no container: disposed here, on the UI thread, it closes its
                // balloon there, before its finalizer would (a fatal error once the UI has gone).
                notifyIcon.Dispose();
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
