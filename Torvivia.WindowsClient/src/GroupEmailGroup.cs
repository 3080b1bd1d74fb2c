/*
 * Shows one group's email addresses as GroupEmailRow controls, under a header with the group name
 * and image and above an entry box for new addresses. SetEntries rebuilds the rows from a sorted
 * array, and GetGroupEmail reads them back. Adding an address validates it, appends a row and
 * sends the group's whole current list to the service. On success it rebuilds the rows from
 * Cache.GroupEmails. SetAllGroupsMode switches between an auto-sized view with the header and a
 * scrolling view with the entry box.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using LanbeVo;
using LorvoMex;
using GarleVia;
using NorvaRel;
using Torvivia.WindowsClient.TorviviaServiceReference;
using ZALVITRO.FormsUtilities.Controls;
using ZALVITRO.Utilities;

namespace Torvivia.WindowsClient {
    
    public class GroupEmailGroup : UserControl {

        private readonly System.Collections.Generic.List<GroupEmailRow> _rows = new System.Collections.Generic.List<GroupEmailRow>();
        /// <summary>
        /// Guid.Empty until SetGroupInfo is called. It tags the GetGroupEmail result and keys the
        /// cache refresh after an add.
        /// </summary>
        private Guid _groupId;
        /// <summary>
        /// Handed to each GroupEmailRow as it is created, so changing it affects only rows added
        /// afterwards.
        /// </summary>
        public bool ForGroup;

        private IContainer components;
        protected PictureBox itemPicBox;
        protected SolidLabel itemLabel;
        private Panel itemPanel;
        private Panel addNewEmailPanel;
        private CommentedTextBox newEmailTextBox;
        private TableLayoutPanel tableLayoutPanel1;
        private IconButton iconButton1;

        public GroupEmailGroup() {
            InitializeComponent();

            // reserve space for the scroll bar on the right side 
            tableLayoutPanel1.Padding = new Padding(0, 0, SystemInformation.VerticalScrollBarWidth, 0);

            // fill in the description
            newEmailTextBox.CommentText = ResourceStrings.Get("GroupEmail.NewEmailCommentedText");
        }

        private void AddRow(GroupEmail entry) {

            // check for duplicate
            if (_rows.Any(row => String.Equals(row.GetGroupEmail().Email, entry.Email, StringComparison.InvariantCultureIgnoreCase))) return; // has this item already

            // not a duplicate, so add it
            var row = new GroupEmailRow(entry, ForGroup) {Dock = DockStyle.Top};
            _rows.Add(row);
            // Same row-growing step as the container: the first row goes to index 0, and RowCount
            // becomes 2.
            tableLayoutPanel1.Controls.Add(row, 0, tableLayoutPanel1.RowCount++ - 1);
        }

        public GetGroupEmailResponse GetGroupEmail() {
            // Builds a fresh GroupEmail from each row's current combo state, in row order.
            return new GetGroupEmailResponse(_groupId, _rows.ConvertAll(row => row.GetGroupEmail()).ToArray());
        }

        public struct GetGroupEmailResponse {
            public readonly Guid GroupId;
            public readonly GroupEmail[] GroupEmails;

            public GetGroupEmailResponse(Guid groupId, GroupEmail[] groupEmails) {
                GroupId = groupId;
                GroupEmails = groupEmails;
            }

        }

        public void SetGroupInfo(Guid groupId) {
            _groupId = groupId;

            var group = Groups.Instance.TryGetGroup(groupId);
            // For an unknown group the id is still stored, but the designer's placeholder name and
            // default image stay.
            if (group == null) return;

            itemLabel.Text = group.Name;
            itemPicBox.Image = group.Image32().Image;
        }

        public void SetEntries(GroupEmail[] entries) {
            _rows.Clear();
            tableLayoutPanel1.Controls.Clear();
            newEmailTextBox.SetText(String.Empty);

            // Sorts the caller's array in place before the rows are built, so the display order
            // follows that sort.
            Array.Sort(entries);
            foreach (var entry in entries) {
                AddRow(entry);
            }
        }

        public void SetAllGroupsMode(bool value) {
            AutoSize = value;
            tableLayoutPanel1.AutoScroll = !value;
            tableLayoutPanel1.AutoSize = value;

            itemPanel.Visible = value;
            addNewEmailPanel.Visible = !value;
        }

        private void AddNewEmail(string newEmail) {
            // An invalid address only shows the error; the text stays in the box for correction.
            if (!TorviviaStringTool.IsValidEmailAddress(newEmail)) {
                TorviviaMessageBox.ShowError("RegistrationDialog.Message.InvalidEMail", true);
                return;
            }

            // A newly typed address starts active at both user and group level.
            AddRow(new GroupEmail() { Email = newEmail, UserState = GroupEmailState.Active, GroupState = GroupEmailState.Active});
            newEmailTextBox.SetText(String.Empty);

            var groupEmails = GetGroupEmail();
            // The whole list for this group goes to the service, including the new row, not just
            // the added address. The call is wrapped by Program.MainForm.AddMessagePredicate, and
            // its result is compared with Successfully.
            var result = Program.MainForm.AddMessagePredicate<UpdateGroupEmailsResponse, UpdateGroupEmailsResult>(ItemMessageType.NewGroupEmailsCreated, Guid.Empty, groupEmails.GroupId, () => ServiceClient.TorviviaServiceClient.UpdateGroupEmails(new UpdateGroupEmailsArg() {
                GroupEmails = new System.Collections.Generic.Dictionary<Guid, GroupEmail[]>(GuidComparer.Instance) { { groupEmails.GroupId, groupEmails.GroupEmails } }
            }), UpdateGroupEmailsResult.Successfully);

            // On failure the locally added row stays, and nothing is reloaded.
            if (result.Result != UpdateGroupEmailsResult.Successfully) return;

            // Removes the group's cached list and reads it again, then rebuilds the rows from that
            // result, replacing the local edit.
            Cache.GroupEmails.Remove(_groupId);
            SetEntries(Cache.GroupEmails.Get(_groupId).ToArray());
        }

        private void IconButton1Click(object sender, EventArgs e) {
            AddNewEmail(newEmailTextBox.GetText());
        }

        private void NewEmailTextBoxKeyPress(object sender, KeyPressEventArgs e) {
            switch (e.KeyChar) {
                // Enter adds the address like the button does, and Handled marks the key as
                // consumed.
                case (char) Keys.Return:
                    AddNewEmail(newEmailTextBox.GetText());
                    e.Handled = true;
                    break;
            }
        }

        protected override void Dispose(bool disposing) {
            if (disposing && components != null) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent() {
            itemPanel = new Panel();
            itemPicBox = new PictureBox();
            itemLabel = new SolidLabel();
            addNewEmailPanel = new Panel();
            iconButton1 = new IconButton();
            newEmailTextBox = new CommentedTextBox();
            tableLayoutPanel1 = new TableLayoutPanel();
            itemPanel.SuspendLayout();
            ((ISupportInitialize)itemPicBox).BeginInit();
            addNewEmailPanel.SuspendLayout();
            SuspendLayout();
            // 
            // itemPanel
            // 
            itemPanel.BackColor = Color.White;
            itemPanel.Controls.Add(itemPicBox);
            itemPanel.Controls.Add(itemLabel);
            itemPanel.Dock = DockStyle.Top;
            itemPanel.Location = new Point(0, 0);
            itemPanel.Name = "itemPanel";
            itemPanel.Size = new Size(145, 45);
            itemPanel.TabIndex = 1;
            // 
            // itemPicBox
            // 
            itemPicBox.Image = DefaultImage32.Group;
            itemPicBox.Location = new Point(12, 10);
            itemPicBox.Name = "itemPicBox";
            itemPicBox.Size = new Size(32, 32);
            itemPicBox.TabIndex = 1;
            itemPicBox.TabStop = false;
            // 
            // itemLabel
            // 
            itemLabel.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            itemLabel.Font = new Font("Tahoma", 15.75f);
            itemLabel.Location = new Point(46, 14);
            itemLabel.Name = "itemLabel";
            itemLabel.Size = new Size(72, 25);
            itemLabel.TabIndex = 0;
            itemLabel.Text = "Gruppenname";
            // 
            // addNewEmailPanel
            // 
            addNewEmailPanel.Controls.Add(iconButton1);
            addNewEmailPanel.Controls.Add(newEmailTextBox);
            addNewEmailPanel.Dock = DockStyle.Top;
            addNewEmailPanel.Location = new Point(0, 45);
            addNewEmailPanel.Name = "addNewEmailPanel";
            addNewEmailPanel.Size = new Size(145, 35);
            addNewEmailPanel.TabIndex = 0;
            addNewEmailPanel.Visible = false;
            // 
            // iconButton1
            // 
            iconButton1.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            iconButton1.Height = 20;
            iconButton1.Image = DefaultImage12.Play;
            iconButton1.Location = new Point(102, 6);
            iconButton1.Name = "iconButton1";
            iconButton1.TabIndex = 1;
            iconButton1.UseVisualStyleBackColor = true;
            iconButton1.Width = 20;
            iconButton1.Click += IconButton1Click;
            // 
            // newEmailTextBox
            // 
            newEmailTextBox.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            newEmailTextBox.Location = new Point(12, 6);
            newEmailTextBox.Name = "newEmailTextBox";
            newEmailTextBox.Size = new Size(85, 20);
            newEmailTextBox.TabIndex = 0;
            newEmailTextBox.KeyPress += NewEmailTextBoxKeyPress;
            // 
            // tableLayoutPanel1
            // 
            tableLayoutPanel1.AutoScroll = true;
            tableLayoutPanel1.ColumnCount = 1;
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle());
            tableLayoutPanel1.Dock = DockStyle.Fill;
            tableLayoutPanel1.Location = new Point(0, 80);
            tableLayoutPanel1.Name = "tableLayoutPanel1";
            tableLayoutPanel1.RowCount = 1;
            tableLayoutPanel1.RowStyles.Add(new RowStyle());
            tableLayoutPanel1.Size = new Size(145, 17);
            tableLayoutPanel1.TabIndex = 2;
            // 
            // GroupEmailGroup
            // 
            AutoScaleDimensions = new SizeF(6f, 13f);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(tableLayoutPanel1);
            Controls.Add(addNewEmailPanel);
            Controls.Add(itemPanel);
            Name = "GroupEmailGroup";
            Size = new Size(145, 97);
            itemPanel.ResumeLayout(false);
            ((ISupportInitialize)itemPicBox).EndInit();
            addNewEmailPanel.ResumeLayout(false);
            addNewEmailPanel.PerformLayout();
            ResumeLayout(false);
        }

    }

}
