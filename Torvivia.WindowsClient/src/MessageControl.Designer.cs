namespace Torvivia.WindowsClient
{
	partial class MessageControl
	{
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.PictureBox itemIconPictureBox;
		private System.Windows.Forms.PictureBox newMessagePictureBox;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel;
		private System.Windows.Forms.PictureBox commentPictureBox;
		private LanbeVo.SolidLabel dateAndInitiatorLabel;
		private System.Windows.Forms.RichTextBox richTextBox;
		private System.Windows.Forms.ToolTip toolTip;
		private System.Windows.Forms.PictureBox itemActionPictureBox;

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.newMessagePictureBox = new System.Windows.Forms.PictureBox();
			this.itemIconPictureBox = new System.Windows.Forms.PictureBox();
			this.tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
			this.richTextBox = new System.Windows.Forms.RichTextBox();
			this.dateAndInitiatorLabel = new LanbeVo.SolidLabel();
			this.commentPictureBox = new System.Windows.Forms.PictureBox();
			this.toolTip = new System.Windows.Forms.ToolTip(this.components);
			this.itemActionPictureBox = new System.Windows.Forms.PictureBox();
			((System.ComponentModel.ISupportInitialize)(this.newMessagePictureBox)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.itemIconPictureBox)).BeginInit();
			this.tableLayoutPanel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.commentPictureBox)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.itemActionPictureBox)).BeginInit();
			this.SuspendLayout();
			// 
			// newMessagePictureBox
			// 
			this.newMessagePictureBox.Image = DefaultImage16.NewMessage;
			this.newMessagePictureBox.InitialImage = DefaultImage16.NewMessage;
			this.newMessagePictureBox.Location = new System.Drawing.Point(4, 6);
			this.newMessagePictureBox.Margin = new System.Windows.Forms.Padding(4, 6, 0, 0);
			this.newMessagePictureBox.Name = "newMessagePictureBox";
			this.newMessagePictureBox.Size = new System.Drawing.Size(16, 16);
			this.newMessagePictureBox.TabIndex = 0;
			this.newMessagePictureBox.TabStop = false;
			this.newMessagePictureBox.Visible = false;
			this.newMessagePictureBox.MouseEnter += new System.EventHandler(this.MessageMouseEnter);
			this.newMessagePictureBox.MouseLeave += new System.EventHandler(this.MessageMouseLeave);
			// 
			// itemIconPictureBox
			// 
			this.itemIconPictureBox.Location = new System.Drawing.Point(24, 6);
			this.itemIconPictureBox.Margin = new System.Windows.Forms.Padding(2, 6, 0, 0);
			this.itemIconPictureBox.Name = "itemIconPictureBox";
			this.itemIconPictureBox.Size = new System.Drawing.Size(16, 16);
			this.itemIconPictureBox.TabIndex = 1;
			this.itemIconPictureBox.TabStop = false;
			this.itemIconPictureBox.DoubleClick += new System.EventHandler(this.ItemIconPictureBoxDoubleClick);
			this.itemIconPictureBox.MouseEnter += new System.EventHandler(this.MessageMouseEnter);
			this.itemIconPictureBox.MouseLeave += new System.EventHandler(this.MessageMouseLeave);
			// 
			// tableLayoutPanel
			// 
			this.tableLayoutPanel.BackColor = System.Drawing.Color.White;
			this.tableLayoutPanel.ColumnCount = 4;
			this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 22F));
			this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 21F));
			this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 26F));
			this.tableLayoutPanel.Controls.Add(this.itemIconPictureBox, 1, 0);
			this.tableLayoutPanel.Controls.Add(this.newMessagePictureBox, 0, 0);
			this.tableLayoutPanel.Controls.Add(this.richTextBox, 2, 0);
			this.tableLayoutPanel.Controls.Add(this.dateAndInitiatorLabel, 2, 1);
			this.tableLayoutPanel.Controls.Add(this.commentPictureBox, 3, 1);
			this.tableLayoutPanel.Controls.Add(this.itemActionPictureBox, 3, 0);
			this.tableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tableLayoutPanel.Location = new System.Drawing.Point(0, 1);
			this.tableLayoutPanel.Margin = new System.Windows.Forms.Padding(0);
			this.tableLayoutPanel.Name = "tableLayoutPanel";
			this.tableLayoutPanel.RowCount = 2;
			this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 19F));
			this.tableLayoutPanel.Size = new System.Drawing.Size(278, 43);
			this.tableLayoutPanel.TabIndex = 2;
			this.tableLayoutPanel.MouseEnter += new System.EventHandler(this.MessageMouseEnter);
			this.tableLayoutPanel.MouseLeave += new System.EventHandler(this.MessageMouseLeave);
			// 
			// richTextBox
			// 
			this.richTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
				| System.Windows.Forms.AnchorStyles.Right)));
			this.richTextBox.BackColor = System.Drawing.Color.White;
			this.richTextBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.richTextBox.Location = new System.Drawing.Point(49, 6);
			this.richTextBox.Margin = new System.Windows.Forms.Padding(6, 6, 6, 0);
			this.richTextBox.Name = "richTextBox";
			this.richTextBox.ReadOnly = true;
			this.richTextBox.ScrollBars = System.Windows.Forms.RichTextBoxScrollBars.None;
			this.richTextBox.Size = new System.Drawing.Size(197, 16);
			this.richTextBox.TabIndex = 4;
			this.richTextBox.Text = "Message Text";
			this.richTextBox.MouseEnter += new System.EventHandler(this.MessageMouseEnter);
			this.richTextBox.MouseLeave += new System.EventHandler(this.MessageMouseLeave);
			// 
			// dateAndInitiatorLabel
			// 
			this.dateAndInitiatorLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
			this.dateAndInitiatorLabel.ForeColor = System.Drawing.Color.DarkGray;
			this.dateAndInitiatorLabel.Location = new System.Drawing.Point(47, 26);
			this.dateAndInitiatorLabel.Margin = new System.Windows.Forms.Padding(4, 2, 4, 0);
			this.dateAndInitiatorLabel.Name = "dateAndInitiatorLabel";
			this.dateAndInitiatorLabel.Size = new System.Drawing.Size(201, 16);
			this.dateAndInitiatorLabel.TabIndex = 3;
			this.dateAndInitiatorLabel.Text = "Date Name";
			this.dateAndInitiatorLabel.MouseEnter += new System.EventHandler(this.MessageMouseEnter);
			this.dateAndInitiatorLabel.MouseLeave += new System.EventHandler(this.MessageMouseLeave);
			// 
			// commentPictureBox
			// 
			this.commentPictureBox.Image = DefaultImage16.Comment;
			this.commentPictureBox.InitialImage = DefaultImage16.Comment;
			this.commentPictureBox.Location = new System.Drawing.Point(252, 24);
			this.commentPictureBox.Margin = new System.Windows.Forms.Padding(0);
			this.commentPictureBox.Name = "commentPictureBox";
			this.commentPictureBox.Size = new System.Drawing.Size(16, 16);
			this.commentPictureBox.TabIndex = 2;
			this.commentPictureBox.TabStop = false;
			this.commentPictureBox.Visible = false;
			this.commentPictureBox.Click += new System.EventHandler(this.CommentPictureBoxClick);
			this.commentPictureBox.MouseEnter += new System.EventHandler(this.MessageMouseEnter);
			this.commentPictureBox.MouseLeave += new System.EventHandler(this.MessageMouseLeave);
			// 
			// itemActionPictureBox
			// 
			this.itemActionPictureBox.Location = new System.Drawing.Point(252, 6);
			this.itemActionPictureBox.Margin = new System.Windows.Forms.Padding(0, 6, 0, 0);
			this.itemActionPictureBox.Name = "itemActionPictureBox";
			this.itemActionPictureBox.Size = new System.Drawing.Size(16, 16);
			this.itemActionPictureBox.TabIndex = 5;
			this.itemActionPictureBox.TabStop = false;
			// 
			// MessageControl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.WhiteSmoke;
			this.Controls.Add(this.tableLayoutPanel);
			this.Font = new System.Drawing.Font("Tahoma", 8.25F);
			this.Margin = new System.Windows.Forms.Padding(0);
			this.MinimumSize = new System.Drawing.Size(258, 44);
			this.Name = "MessageControl";
			this.Padding = new System.Windows.Forms.Padding(0, 1, 0, 0);
			this.Size = new System.Drawing.Size(278, 44);
			this.Load += new System.EventHandler(this.MessageControlLoad);
			((System.ComponentModel.ISupportInitialize)(this.newMessagePictureBox)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.itemIconPictureBox)).EndInit();
			this.tableLayoutPanel.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.commentPictureBox)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.itemActionPictureBox)).EndInit();
			this.ResumeLayout(false);
		}
	}
}
