/*
 * Shows one email address as a label next to a two-choice ComboBoxButton: index 0 means Active
 * (allow) and index 1 means Deleted (disallow). In group mode the button edits the group-level
 * state. Otherwise it edits the user's own state, unless the group state is Deleted; then it shows
 * that state, and the user state passes through GetGroupEmail unchanged. Outside group mode, a row
 * whose group state is not Active is disabled.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using LanbeVo;
using LorvoMex;
using Torvivia.WindowsClient.TorviviaServiceReference;
using ZALVITRO.FormsUtilities.Controls;

namespace Torvivia.WindowsClient {

    public class GroupEmailRow : UserControl {

            private readonly GroupEmail _groupEmail;
            private readonly ComboBoxButton _comboBoxButton;
            private readonly bool _forGroup;

            private IContainer components;
            private TableLayoutPanel tableLayoutPanel1;
            private LabelBase emailLabel;

            public GroupEmailRow(GroupEmail groupEmail, bool forGroup = false) {
                InitializeComponent();
                _groupEmail = groupEmail;
                _forGroup = forGroup;

                var items = new[] {
                    new ComboBoxButtonValue() {
                        Text = ResourceStrings.Get("EmailImport.Allow"), 
                        Image = Images12.Play.Image, 
                        State = (byte)GroupEmailState.Active, 
                        BackColor = Color.FromArgb(180, 233, 158),
                        ToolTip = ResourceStrings.Get("GroupEmail.ImportToolTip"),
                    },
                    new ComboBoxButtonValue() {
                        Text = ResourceStrings.Get("EmailImport.DisAllow"), Image = Images12.Cancel.Image, 
                        State = (byte)GroupEmailState.Deleted, 
                        BackColor = Color.FromArgb(255, 203, 203),
                        ToolTip = ResourceStrings.Get("GroupEmail.IgnoreToolTip"),
                    }
                };

                emailLabel.Text = groupEmail.Email;

                // when group mail state changed, it will work for group users but there isn't any mean to see and change group mail state anymore. 
                // this -> grays out group mail when group mail is deleted
                if (!forGroup && groupEmail.GroupState != GroupEmailState.Active) { 
                    // Disabling the row also disables its combo button, so the user cannot change
                    // a state the group has switched off.
                    Enabled = false;
                }
                // Example: forGroup false, GroupState Deleted, UserState Active gives state
                // Deleted, so index 1 is shown. The row is already disabled by the check above.
                var state = forGroup || groupEmail.GroupState == GroupEmailState.Deleted ? groupEmail.GroupState : groupEmail.UserState ; 
                // Any state other than Active maps to index 1.
                _comboBoxButton = new ComboBoxButton(items, (byte)(state == GroupEmailState.Active ? 0 : 1));
                tableLayoutPanel1.Controls.Add(_comboBoxButton, 1, 0);

            }

            /// <summary>
            /// Mirrors the constructor's choice. The button's Value is written to whichever state
            /// it edited, and the other state is copied from the original entry.
            /// </summary>
            public GroupEmail GetGroupEmail() {
                return new GroupEmail() {
                    Email = _groupEmail.Email,
                    Id = _groupEmail.Id,
                    UserState = (GroupEmailState)(_forGroup || _groupEmail.GroupState == GroupEmailState.Deleted ? (byte)_groupEmail.UserState : _comboBoxButton.Value),
                    GroupState = _forGroup ? (GroupEmailState)_comboBoxButton.Value : _groupEmail.GroupState
                };
            }

            protected override void Dispose(bool disposing) {
                if (disposing && components != null) {
                    components.Dispose();
                }
                base.Dispose(disposing);
            }

            private void InitializeComponent() {
                tableLayoutPanel1 = new TableLayoutPanel();
                emailLabel = new LabelBase();
                tableLayoutPanel1.SuspendLayout();
                SuspendLayout();
                // 
                // tableLayoutPanel1
                // 
                tableLayoutPanel1.ColumnCount = 2;
                tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100f));
                tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle());
                tableLayoutPanel1.Controls.Add(emailLabel, 0, 0);
                tableLayoutPanel1.Dock = DockStyle.Fill;
                tableLayoutPanel1.Location = new Point(0, 0);
                tableLayoutPanel1.Name = "tableLayoutPanel1";
                tableLayoutPanel1.RowCount = 1;
                tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 100f));
                tableLayoutPanel1.Size = new Size(51, 32);
                tableLayoutPanel1.TabIndex = 0;
                // 
                // emailLabel
                // 
                emailLabel.AutoSize = true;
                emailLabel.BackColor = Color.Transparent;
                emailLabel.Location = new Point(9, 9);
                emailLabel.Margin = new Padding(9);
                emailLabel.Name = "emailLabel";
                emailLabel.Size = new Size(32, 14);
                emailLabel.TabIndex = 0;
                emailLabel.Text = "test@mail.example";
                // 
                // GroupEmailRow
                // 
                AutoScaleDimensions = new SizeF(6f, 13f);
                AutoScaleMode = AutoScaleMode.Font;
                BackColor = Color.White;
                Controls.Add(tableLayoutPanel1);
                Name = "GroupEmailRow";
                Size = new Size(51, 32);
                tableLayoutPanel1.ResumeLayout(false);
                tableLayoutPanel1.PerformLayout();
                ResumeLayout(false);
            }

    }

}
