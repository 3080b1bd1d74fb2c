/*
 * Shows one clickable row for a message group: its icon, its title, its unread count and the date
 * of its newest entry, with the whole row highlighted on hover. Clicking any part asks the owning
 * MainMessageGroupControl to open the group.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using LanbeVo;
using ZALVITRO.Utilities;

namespace Torvivia.WindowsClient
{
    /// <summary>
    /// One line of a <see cref="MainMessageGroupControl"/> for a message group, or a message that has
    /// comments: its icon, title, the number of unread messages and the date of the newest one. A
    /// click opens it in the owning control, one level deeper.
    /// </summary>
    public sealed class MessageGroupControl : UserControl
    {
        private readonly IMessageBase _group;
        private readonly MainMessageGroupControl _owner;

        public MessageGroupControl(IMessageBase group, MainMessageGroupControl owner)
        {
            _group = group;
            _owner = owner;
            InitializeComponent();

            itemIconPictureBox.Image = group.ItemImage16().ToImage();
            openPictureBox.Image = Images16.ArrowRight.Image;
            titleLabel.Text = group.Title;

            // Unread messages are counted over all levels below, as the main list does.
            var notPerceived = group.CountVisibleNotPerceivedRecursive;
            // With no unread messages, the count label stays empty and the title uses the normal
            // font. Any unread message shows the number and makes the title bold.
            countLabel.Text = notPerceived > 0 ? notPerceived.ToString() : string.Empty;
            titleLabel.Font = notPerceived > 0 ? new Font(Font, FontStyle.Bold) : Font;
            dateLabel.Text = group.Date.ToStringEx();

            // Handlers are attached to every child and to the panel itself, because child controls
            // receive their own mouse events and the row must react wherever it is clicked or
            // hovered.
            foreach (Control control in tableLayoutPanel.Controls)
            {
                control.Click += GroupClick;
                control.MouseEnter += GroupMouseEnter;
                control.MouseLeave += GroupMouseLeave;
            }
            tableLayoutPanel.Click += GroupClick;
            tableLayoutPanel.MouseEnter += GroupMouseEnter;
            tableLayoutPanel.MouseLeave += GroupMouseLeave;
        }

        private void GroupClick(object sender, EventArgs e)
        {
            // The owner's ParentGroupsNextLevel is passed along, so the opened group is shown one
            // level deeper.
            _owner.Show(_group, _owner.ParentGroupsNextLevel);
        }

        private void GroupMouseEnter(object sender, EventArgs e)
        {
            tableLayoutPanel.BackColor = Color.Gray;
            titleLabel.ForeColor = Color.White;
        }

        private void GroupMouseLeave(object sender, EventArgs e)
        {
            // Restores the designer's white background and black title.
            tableLayoutPanel.BackColor = Color.White;
            titleLabel.ForeColor = Color.Black;
        }

        #region Designer Created Code

        private void InitializeComponent()
        {
            tableLayoutPanel = new TableLayoutPanel();
            itemIconPictureBox = new PictureBox();
            titleLabel = new SolidLabel();
            countLabel = new SolidLabel();
            dateLabel = new SolidLabel();
            openPictureBox = new PictureBox();
            ((System.ComponentModel.ISupportInitialize)(itemIconPictureBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(openPictureBox)).BeginInit();
            tableLayoutPanel.SuspendLayout();
            SuspendLayout();
            // 
            // tableLayoutPanel
            // 
            tableLayoutPanel.BackColor = Color.White;
            tableLayoutPanel.ColumnCount = 4;
            tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 24F));
            tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            tableLayoutPanel.ColumnStyles.Add(new ColumnStyle());
            tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 26F));
            tableLayoutPanel.Controls.Add(itemIconPictureBox, 0, 0);
            tableLayoutPanel.Controls.Add(titleLabel, 1, 0);
            tableLayoutPanel.Controls.Add(countLabel, 2, 0);
            tableLayoutPanel.Controls.Add(openPictureBox, 3, 0);
            tableLayoutPanel.Controls.Add(dateLabel, 1, 1);
            tableLayoutPanel.Cursor = Cursors.Hand;
            tableLayoutPanel.Dock = DockStyle.Fill;
            tableLayoutPanel.Margin = new Padding(0);
            tableLayoutPanel.Name = "tableLayoutPanel";
            tableLayoutPanel.RowCount = 2;
            tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 19F));
            tableLayoutPanel.Size = new Size(278, 43);
            tableLayoutPanel.TabIndex = 0;
            // 
            // itemIconPictureBox
            // 
            itemIconPictureBox.Margin = new Padding(4, 6, 0, 0);
            itemIconPictureBox.Name = "itemIconPictureBox";
            itemIconPictureBox.Size = new Size(16, 16);
            itemIconPictureBox.TabStop = false;
            // 
            // titleLabel
            // 
            titleLabel.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            titleLabel.AutoEllipsis = true;
            titleLabel.Margin = new Padding(4, 6, 4, 0);
            titleLabel.Name = "titleLabel";
            titleLabel.Size = new Size(200, 16);
            // 
            // countLabel
            // 
            countLabel.Anchor = AnchorStyles.Right;
            countLabel.AutoSize = true;
            countLabel.Font = new Font("Tahoma", 8.25F, FontStyle.Bold);
            countLabel.Margin = new Padding(0, 6, 2, 0);
            countLabel.Name = "countLabel";
            // 
            // dateLabel
            // 
            dateLabel.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            dateLabel.ForeColor = Color.DarkGray;
            dateLabel.Margin = new Padding(4, 2, 4, 0);
            dateLabel.Name = "dateLabel";
            dateLabel.Size = new Size(200, 16);
            // 
            // openPictureBox
            // 
            openPictureBox.Margin = new Padding(4, 6, 0, 0);
            openPictureBox.Name = "openPictureBox";
            openPictureBox.Size = new Size(16, 16);
            openPictureBox.TabStop = false;
            // 
            // MessageGroupControl
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            BackColor = Color.WhiteSmoke;
            Controls.Add(tableLayoutPanel);
            Font = new Font("Tahoma", 8.25F);
            Margin = new Padding(0);
            MinimumSize = new Size(258, 44);
            Name = "MessageGroupControl";
            Padding = new Padding(0, 1, 0, 0);
            Size = new Size(278, 44);
            ((System.ComponentModel.ISupportInitialize)(itemIconPictureBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(openPictureBox)).EndInit();
            tableLayoutPanel.ResumeLayout(false);
            tableLayoutPanel.PerformLayout();
            ResumeLayout(false);
        }

        #endregion

        #region Designer Created Fields

        private TableLayoutPanel tableLayoutPanel;
        private PictureBox itemIconPictureBox;
        private SolidLabel titleLabel;
        private SolidLabel countLabel;
        private SolidLabel dateLabel;
        private PictureBox openPictureBox;

        #endregion
    }
}
