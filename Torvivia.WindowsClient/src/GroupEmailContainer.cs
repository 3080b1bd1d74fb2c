/*
 * Stacks one GroupEmailGroup control per group in a single-column scrolling table and gathers
 * their edited email lists back into a dictionary keyed by group id. Add builds and registers each
 * group control, and GetEmailGroups reads every registered control in insertion order.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ZALVITRO.Utilities;
using Torvivia.WindowsClient.TorviviaServiceReference;

namespace Torvivia.WindowsClient {
    public class GroupEmailContainer : UserControl {

        /// <summary>
        /// Keeps the group controls separately from the table's Controls so GetEmailGroups can read
        /// them back in the order they were added.
        /// </summary>
        private readonly System.Collections.Generic.List<GroupEmailGroup> _rows = new System.Collections.Generic.List<GroupEmailGroup>();

        private IContainer components;
        private TableLayoutPanel tableLayoutPanel1;

        public GroupEmailContainer() {
            InitializeComponent();

            // reserve space for the scroll bar on the right side 
            var p = tableLayoutPanel1.Padding;
            tableLayoutPanel1.Padding = new Padding(p.Left, p.Top, SystemInformation.VerticalScrollBarWidth, p.Bottom);
        }

        public void Add(GroupEmail[] entries, Guid groupId) {
            var row = new GroupEmailGroup() {Dock = DockStyle.Fill};
            _rows.Add(row);
            // All-groups mode auto-sizes the group, shows its name header and hides its
            // new-address entry box.
            row.SetAllGroupsMode(true);

            // RowCount++ - 1 targets the current last row and grows the table by one; the first
            // Add sees RowCount 1, uses row 0 and leaves RowCount 2.
            tableLayoutPanel1.Controls.Add(row, 0, tableLayoutPanel1.RowCount++ - 1);
            row.SetGroupInfo(groupId);
            row.SetEntries(entries);
        }

        public Dictionary<Guid, GroupEmail[]> GetEmailGroups() {
            var dic = new Dictionary<Guid, GroupEmail[]>(GuidComparer.Instance);
            foreach (var groupEmailGroup in _rows) {
                var result = groupEmailGroup.GetGroupEmail();
                // The indexer assignment means a later group with the same id overwrites an
                // earlier one instead of throwing.
                dic[result.GroupId] = result.GroupEmails;
            }
            return dic;
        }

        protected override void Dispose(bool disposing) {
            if (disposing && components != null) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent() {
            tableLayoutPanel1 = new TableLayoutPanel();
            SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            tableLayoutPanel1.AutoScroll = true;
            tableLayoutPanel1.ColumnCount = 1;
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle());
            tableLayoutPanel1.Dock = DockStyle.Fill;
            tableLayoutPanel1.Location = new Point(0, 0);
            tableLayoutPanel1.Name = "tableLayoutPanel1";
            tableLayoutPanel1.RowCount = 1;
            tableLayoutPanel1.RowStyles.Add(new RowStyle());
            tableLayoutPanel1.Size = new Size(45, 45);
            tableLayoutPanel1.TabIndex = 0;
            // 
            // GroupEmailContainer
            // 
            AutoScaleDimensions = new SizeF(6f, 13f);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(tableLayoutPanel1);
            Name = "GroupEmailContainer";
            Size = new Size(45, 45);
            ResumeLayout(false);
        }
    }
}
