/*
 * Defines fixed rows for a data view that act as menu commands. The base class holds an id, a
 * caption and a 16-pixel image and answers every row query from them, and each subclass runs its
 * command in MenuAction. One subclass opens the group creation dialog; the other collects an
 * invitation through a dialog and sends it to the service.
 */
using System;
using System.Drawing;
using LanbeVo;
using LorvoMex;
using JetBrains.ReSharper.Annotations;

namespace Torvivia.WindowsClient
{
    public abstract class MenuItemRow : IDataRow
    {
        [NotNull]
        private readonly IRowId _rowId;
        [NotNull]
        private readonly string _rowName;
        [NotNull]
        private readonly Images16 _image16;

        protected MenuItemRow([NotNull] IRowId rowId, [NotNull] string rowName, [NotNull] Images16 image16)
        {
            _rowId = rowId;
            _rowName = rowName;
            _image16 = image16;
        }

        #region IDataRow Membres

        public IRowId RowId
        {
            get { return _rowId; }
        }

        public int NumberOfPages
        {
            get { return 0; }
        }

        /// <summary>
        /// The same 16-pixel image is returned for every view type and page index.
        /// </summary>
        public Image GetImage(DataViewFormatProvider formatProvider, DataViewType viewType = DataViewType.Details, int pageIndex = 0)
        {
            return _image16.Image;
        }

        public string RowName
        {
            get { return _rowName; }
        }

        public string GetColumnText(DataViewFormatProvider formatProvider, DataViewColumn column)
        {
            return string.Empty;
        }

        /// <summary>
        /// Menu rows raise no row events, so callers get null here instead of a container.
        /// </summary>
        public RowEventsContainer RowEvents
        {
            get { return null; }
        }

        #endregion

        public abstract void MenuAction();
    }

    public sealed class CreateNewGroupMenuItemRow : MenuItemRow
    {
        /// <summary>
        /// A constant Guid keeps this row's id the same for every instance.
        /// </summary>
        public CreateNewGroupMenuItemRow()
            : base(new DataViewRowId(new Guid("{8E1309E3-BD52-457A-B28C-DC1837B77340}")), ResourceStrings.Get("MenuItem.CreateGroup"), Images16.Add)
        {
        }

        public override void MenuAction()
        {
            Groups.Instance.CreateGroupDialog();
        }
    }

    internal class NewInvitationMenuItemRow : MenuItemRow
    {
        public NewInvitationMenuItemRow() : base(new DataViewRowId(new Guid("{E50E75D9-CF1C-44D3-8AF5-ACC85A4EE0BD}")), ResourceStrings.Get("MenuItem.Invitation"), Images16.Add)
        {
        }

        public override void MenuAction()
        {
            var dialog = new InvitationDialog();
            // Any result other than OK ends the action without contacting the service.
            if (dialog.ShowDialog() != System.Windows.Forms.DialogResult.OK) return;
            // Sends a single invitation for the group picked in the dialog, mapping the chosen
            // role to one contact built from the entered name and e-mail.
            var inviteResult =
                ServiceClient.TorviviaServiceClient.Invite(new TorviviaServiceReference.InviteArg
                {
                    GroupId = dialog.SelectedGroup.Id,
                    Invitations = new System.Collections.Generic.Dictionary<TorviviaServiceReference.Role, TorviviaServiceReference.SimpleContact[]>
                        {
                            {
                                dialog.SelectedRole,
                                new[] {new TorviviaServiceReference.SimpleContact {Name = dialog.FullName, EMail = dialog.EMail }}
                            }
                        }
                });
            // Any result other than Successfully shows the invitation error message instead.
            if (inviteResult.Result == TorviviaServiceReference.InviteResult.Successfully)
                TorviviaMessageBox.ShowInfo("Message.InvitationSended", System.Windows.Forms.MessageBoxIcon.Information);
            else
                TorviviaMessageBox.ShowError("ErrorMessage.ErrorAtInvitation", true);
        }
    }
}
