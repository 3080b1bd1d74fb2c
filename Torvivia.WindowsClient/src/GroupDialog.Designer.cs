namespace Torvivia.WindowsClient
{
    public sealed partial class GroupDialog
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.PictureBox headerIcon;
        private LanbeVo.FlexLabel headerLabel;
        private System.Windows.Forms.ListView contentsListView;
        private System.Windows.Forms.TreeView treeView;
        private LanbeVo.IconButton firstPageButton;
        private LanbeVo.IconButton lastPageButton;
        private LanbeVo.TorviviaButton prevPageButton;
        private LanbeVo.TorviviaButton nextPageButton;
        private LanbeVo.SolidLabel pageLabel;
        private System.Windows.Forms.ContextMenuStrip contentListViewContextMenu;
        private System.Windows.Forms.TableLayoutPanel headerPanel;
        private ZALVITRO.FormsUtilities.Controls.FlatButton searchButton;
        private System.Windows.Forms.TableLayoutPanel bottomPanel;
        private ZALVITRO.FormsUtilities.Controls.ToolStripEx navigationToolStrip;
        private System.Windows.Forms.Panel outerBottomPanel;
        private System.Windows.Forms.PictureBox closeIcon;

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
            this.treeView = new System.Windows.Forms.TreeView();
            this.contentListViewContextMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.contentsListView = new System.Windows.Forms.ListView();
            this.outerBottomPanel = new System.Windows.Forms.Panel();
            this.bottomPanel = new System.Windows.Forms.TableLayoutPanel();
            this.firstPageButton = new LanbeVo.IconButton();
            this.lastPageButton = new LanbeVo.IconButton();
            this.prevPageButton = new LanbeVo.TorviviaButton();
            this.nextPageButton = new LanbeVo.TorviviaButton();
            this.pageLabel = new LanbeVo.SolidLabel();
            this.headerPanel = new System.Windows.Forms.TableLayoutPanel();
            this.closeIcon = new System.Windows.Forms.PictureBox();
            this.searchButton = new ZALVITRO.FormsUtilities.Controls.FlatButton();
            this.headerIcon = new System.Windows.Forms.PictureBox();
            this.headerLabel = new LanbeVo.FlexLabel();
            this.navigationToolStrip = new ZALVITRO.FormsUtilities.Controls.ToolStripEx();
            System.Windows.Forms.SplitContainer splitContainer = new System.Windows.Forms.SplitContainer();
            System.Windows.Forms.Panel treePanel = new System.Windows.Forms.Panel();
            System.Windows.Forms.Panel contentsPanel = new System.Windows.Forms.Panel();
            ((System.ComponentModel.ISupportInitialize)(splitContainer)).BeginInit();
            splitContainer.Panel1.SuspendLayout();
            splitContainer.Panel2.SuspendLayout();
            splitContainer.SuspendLayout();
            treePanel.SuspendLayout();
            contentsPanel.SuspendLayout();
            this.outerBottomPanel.SuspendLayout();
            this.bottomPanel.SuspendLayout();
            this.headerPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.closeIcon)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.headerIcon)).BeginInit();
            this.SuspendLayout();
            // 
            // splitContainer
            // 
            splitContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            splitContainer.Location = new System.Drawing.Point(0, 80);
            splitContainer.Margin = new System.Windows.Forms.Padding(0);
            splitContainer.Name = "splitContainer";
            splitContainer.Panel1.Controls.Add(treePanel);
            splitContainer.Panel1MinSize = 150;
            splitContainer.Panel2.Controls.Add(contentsPanel);
            splitContainer.Panel2MinSize = 232;
            splitContainer.Size = new System.Drawing.Size(668, 340);
            splitContainer.SplitterDistance = 225;
            splitContainer.SplitterWidth = 2;
            splitContainer.TabIndex = 5;
            // 
            // treePanel
            // 
            treePanel.Controls.Add(this.treeView);
            treePanel.Dock = System.Windows.Forms.DockStyle.Fill;
            treePanel.Location = new System.Drawing.Point(0, 0);
            treePanel.Name = "treePanel";
            treePanel.Size = new System.Drawing.Size(225, 340);
            treePanel.TabIndex = 1;
            // 
            // treeView
            // 
            this.treeView.AllowDrop = true;
            this.treeView.ContextMenuStrip = this.contentListViewContextMenu;
            this.treeView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.treeView.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.treeView.HideSelection = false;
            this.treeView.Indent = 21;
            this.treeView.ItemHeight = 18;
            this.treeView.Location = new System.Drawing.Point(0, 0);
            this.treeView.Name = "treeView";
            this.treeView.Size = new System.Drawing.Size(225, 340);
            this.treeView.TabIndex = 0;
            this.treeView.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.TreeViewAfterSelect);
            this.treeView.DragDrop += new System.Windows.Forms.DragEventHandler(this.TreeViewDragDrop);
            this.treeView.DragEnter += new System.Windows.Forms.DragEventHandler(this.TreeViewDragEnter);
            this.treeView.DragOver += new System.Windows.Forms.DragEventHandler(this.TreeViewDragEnter);
            this.treeView.MouseClick += new System.Windows.Forms.MouseEventHandler(this.TreeViewMouseClick);
            // 
            // contentListViewContextMenu
            // 
            this.contentListViewContextMenu.Name = "contentListViewContextMenu";
            this.contentListViewContextMenu.Size = new System.Drawing.Size(61, 4);
            // 
            // contentsPanel
            // 
            contentsPanel.Controls.Add(this.contentsListView);
            contentsPanel.Controls.Add(this.outerBottomPanel);
            contentsPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            contentsPanel.Location = new System.Drawing.Point(0, 0);
            contentsPanel.Margin = new System.Windows.Forms.Padding(0);
            contentsPanel.Name = "contentsPanel";
            contentsPanel.Size = new System.Drawing.Size(441, 340);
            contentsPanel.TabIndex = 2;
            // 
            // contentsListView
            // 
            this.contentsListView.AllowDrop = true;
            this.contentsListView.BackColor = System.Drawing.Color.White;
            this.contentsListView.ContextMenuStrip = this.contentListViewContextMenu;
            this.contentsListView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.contentsListView.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.contentsListView.Location = new System.Drawing.Point(0, 0);
            this.contentsListView.Name = "contentsListView";
            this.contentsListView.Size = new System.Drawing.Size(441, 307);
            this.contentsListView.TabIndex = 1;
            this.contentsListView.UseCompatibleStateImageBehavior = false;
            this.contentsListView.ItemDrag += new System.Windows.Forms.ItemDragEventHandler(this.ContentsListViewItemDrag);
            this.contentsListView.SelectedIndexChanged += new System.EventHandler(this.ContentsListViewSelectedIndexChanged);
            this.contentsListView.DragDrop += new System.Windows.Forms.DragEventHandler(this.ContentsListViewDragDrop);
            this.contentsListView.DragEnter += new System.Windows.Forms.DragEventHandler(this.ContentsListViewDragEnter);
            this.contentsListView.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.ContentsListViewKeyPress);
            this.contentsListView.MouseClick += new System.Windows.Forms.MouseEventHandler(this.ContentsListViewMouseClick);
            this.contentsListView.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.ContentsListViewMouseDoubleClick);
            this.contentsListView.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ContentsListViewMouseDown);
            this.contentsListView.MouseUp += new System.Windows.Forms.MouseEventHandler(this.ContentsListViewMouseUp);
            // 
            // outerBottomPanel
            // 
            this.outerBottomPanel.AutoSize = true;
            this.outerBottomPanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.outerBottomPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.outerBottomPanel.Controls.Add(this.bottomPanel);
            this.outerBottomPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.outerBottomPanel.Location = new System.Drawing.Point(0, 307);
            this.outerBottomPanel.Name = "outerBottomPanel";
            this.outerBottomPanel.Size = new System.Drawing.Size(441, 33);
            this.outerBottomPanel.TabIndex = 2;
            // 
            // bottomPanel
            // 
            this.bottomPanel.AutoSize = true;
            this.bottomPanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.bottomPanel.BackColor = System.Drawing.Color.White;
            this.bottomPanel.ColumnCount = 5;
            this.bottomPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 28F));
            this.bottomPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.bottomPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.bottomPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.bottomPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 28F));
            this.bottomPanel.Controls.Add(this.firstPageButton, 0, 0);
            this.bottomPanel.Controls.Add(this.lastPageButton, 4, 0);
            this.bottomPanel.Controls.Add(this.prevPageButton, 1, 0);
            this.bottomPanel.Controls.Add(this.nextPageButton, 3, 0);
            this.bottomPanel.Controls.Add(this.pageLabel, 2, 0);
            this.bottomPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.bottomPanel.Location = new System.Drawing.Point(0, 0);
            this.bottomPanel.Name = "bottomPanel";
            this.bottomPanel.Padding = new System.Windows.Forms.Padding(1);
            this.bottomPanel.RowCount = 1;
            this.bottomPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.bottomPanel.Size = new System.Drawing.Size(439, 31);
            this.bottomPanel.TabIndex = 1;
            // 
            // firstPageButton
            // 
            this.firstPageButton.FlatAppearance.BorderSize = 0;
            this.firstPageButton.Image = Images16.NavigateBeginning;
            this.firstPageButton.Location = new System.Drawing.Point(1, 4);
            this.firstPageButton.Margin = new System.Windows.Forms.Padding(0, 3, 0, 0);
            this.firstPageButton.Name = "firstPageButton";
            this.firstPageButton.Padding = new System.Windows.Forms.Padding(1);
            this.firstPageButton.TabIndex = 2;
            this.firstPageButton.Visible = false;
            this.firstPageButton.Click += new System.EventHandler(this.FirstPageButtonClick);
            // 
            // lastPageButton
            // 
            this.lastPageButton.FlatAppearance.BorderSize = 0;
            this.lastPageButton.Image = Images16.NavigateEnd;
            this.lastPageButton.Location = new System.Drawing.Point(410, 4);
            this.lastPageButton.Margin = new System.Windows.Forms.Padding(0, 3, 0, 0);
            this.lastPageButton.Name = "lastPageButton";
            this.lastPageButton.Padding = new System.Windows.Forms.Padding(1);
            this.lastPageButton.TabIndex = 5;
            this.lastPageButton.Visible = false;
            this.lastPageButton.Click += new System.EventHandler(this.LastPageButtonClick);
            // 
            // prevPageButton
            // 
            this.prevPageButton.FlatAppearance.BorderSize = 0;
            this.prevPageButton.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.prevPageButton.Height = 25;
            this.prevPageButton.Image = Images16.NavigateLeft;
            this.prevPageButton.Location = new System.Drawing.Point(29, 3);
            this.prevPageButton.Margin = new System.Windows.Forms.Padding(0, 2, 0, 0);
            this.prevPageButton.Name = "prevPageButton";
            this.prevPageButton.Padding = new System.Windows.Forms.Padding(1);
            this.prevPageButton.TabIndex = 3;
            this.prevPageButton.Text = "  Zurück";
            this.prevPageButton.Visible = false;
            this.prevPageButton.Width = 80;
            this.prevPageButton.Click += new System.EventHandler(this.PrevPageButtonClick);
            // 
            // nextPageButton
            // 
            this.nextPageButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.nextPageButton.FlatAppearance.BorderSize = 0;
            this.nextPageButton.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.nextPageButton.Height = 25;
            this.nextPageButton.Image = Images16.NavigateRight;
            this.nextPageButton.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.nextPageButton.Location = new System.Drawing.Point(334, 3);
            this.nextPageButton.Margin = new System.Windows.Forms.Padding(0, 2, 0, 0);
            this.nextPageButton.Name = "nextPageButton";
            this.nextPageButton.Padding = new System.Windows.Forms.Padding(1);
            this.nextPageButton.TabIndex = 4;
            this.nextPageButton.Text = "Weiter ";
            this.nextPageButton.TextImageRelation = System.Windows.Forms.TextImageRelation.TextBeforeImage;
            this.nextPageButton.Visible = false;
            this.nextPageButton.Width = 76;
            this.nextPageButton.Click += new System.EventHandler(this.NextPageButtonClick);
            // 
            // pageLabel
            // 
            this.pageLabel.BackColor = System.Drawing.Color.White;
            this.pageLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pageLabel.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.pageLabel.ForeColor = System.Drawing.Color.Gray;
            this.pageLabel.Location = new System.Drawing.Point(112, 1);
            this.pageLabel.Margin = new System.Windows.Forms.Padding(3, 0, 3, 1);
            this.pageLabel.Name = "pageLabel";
            this.pageLabel.Size = new System.Drawing.Size(219, 28);
            this.pageLabel.TabIndex = 4;
            this.pageLabel.Text = "Seite 1 von 1";
            this.pageLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // headerPanel
            // 
            this.headerPanel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.headerPanel.ColumnCount = 4;
            this.headerPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.headerPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.headerPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.headerPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.headerPanel.Controls.Add(this.closeIcon, 3, 0);
            this.headerPanel.Controls.Add(this.searchButton, 2, 0);
            this.headerPanel.Controls.Add(this.headerIcon, 0, 0);
            this.headerPanel.Controls.Add(this.headerLabel, 1, 0);
            this.headerPanel.Controls.Add(this.navigationToolStrip, 0, 1);
            this.headerPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.headerPanel.Location = new System.Drawing.Point(0, 0);
            this.headerPanel.Name = "headerPanel";
            this.headerPanel.RowCount = 2;
            this.headerPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 54F));
            this.headerPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.headerPanel.Size = new System.Drawing.Size(668, 80);
            this.headerPanel.TabIndex = 4;
            this.headerPanel.DoubleClick += new System.EventHandler(this.ShowGroupInToolbox);
            // 
            // closeIcon
            // 
            this.closeIcon.Location = new System.Drawing.Point(650, 10);
            this.closeIcon.Margin = new System.Windows.Forms.Padding(3, 10, 0, 3);
            this.closeIcon.Name = "closeIcon";
            this.closeIcon.Size = new System.Drawing.Size(18, 18);
            this.closeIcon.TabIndex = 1;
            this.closeIcon.TabStop = false;
            // 
            // searchButton
            // 
            this.searchButton.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Right)));
            this.searchButton.BackColor = System.Drawing.Color.Transparent;
            this.searchButton.BackgroundImage = Images16.Searching;
            this.searchButton.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.searchButton.FlatAppearance.BorderSize = 0;
            this.searchButton.FocusedBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(150)))), ((int)(((byte)(150)))), ((int)(((byte)(150)))));
            this.searchButton.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.searchButton.Location = new System.Drawing.Point(619, 3);
            this.searchButton.Name = "searchButton";
            this.searchButton.Size = new System.Drawing.Size(25, 48);
            this.searchButton.TabIndex = 5;
            this.searchButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.searchButton.UseVisualStyleBackColor = false;
            this.searchButton.Click += new System.EventHandler(this.SearchButtonClick);
            // 
            // headerIcon
            // 
            this.headerIcon.BackColor = System.Drawing.Color.Transparent;
            this.headerIcon.Location = new System.Drawing.Point(10, 11);
            this.headerIcon.Margin = new System.Windows.Forms.Padding(10, 11, 3, 3);
            this.headerIcon.Name = "headerIcon";
            this.headerIcon.Size = new System.Drawing.Size(32, 32);
            this.headerIcon.TabIndex = 3;
            this.headerIcon.TabStop = false;
            this.headerIcon.DoubleClick += new System.EventHandler(this.ShowGroupInToolbox);
            // 
            // headerLabel
            // 
            this.headerLabel.BackColor = System.Drawing.Color.Transparent;
            this.headerLabel.Font = new System.Drawing.Font("Tahoma", 15.75F);
            this.headerLabel.ForeColor = System.Drawing.Color.White;
            this.headerLabel.Location = new System.Drawing.Point(51, 15);
            this.headerLabel.Margin = new System.Windows.Forms.Padding(6, 15, 3, 0);
            this.headerLabel.Name = "headerLabel";
            this.headerLabel.Size = new System.Drawing.Size(174, 25);
            this.headerLabel.TabIndex = 2;
            this.headerLabel.Text = "Loading Group ...";
            this.headerLabel.DoubleClick += new System.EventHandler(this.ShowGroupInToolbox);
            // 
            // navigationToolStrip
            // 
            this.navigationToolStrip.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
            this.navigationToolStrip.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.navigationToolStrip.ClickThrough = true;
            this.headerPanel.SetColumnSpan(this.navigationToolStrip, 4);
            this.navigationToolStrip.Dock = System.Windows.Forms.DockStyle.Fill;
            this.navigationToolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.navigationToolStrip.HideWhiteLine = true;
            this.navigationToolStrip.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.HorizontalStackWithOverflow;
            this.navigationToolStrip.Location = new System.Drawing.Point(0, 54);
            this.navigationToolStrip.Name = "navigationToolStrip";
            this.navigationToolStrip.Padding = new System.Windows.Forms.Padding(10, 0, 10, 0);
            this.navigationToolStrip.Size = new System.Drawing.Size(668, 26);
            this.navigationToolStrip.TabIndex = 4;
            // 
            // GroupDialog
            // 
            this.Controls.Add(splitContainer);
            this.Controls.Add(this.headerPanel);
            this.MinimumSize = new System.Drawing.Size(400, 200);
            this.Name = "GroupDialog";
            this.Padding = new System.Windows.Forms.Padding(0, 0, 0, 1);
            this.Size = new System.Drawing.Size(668, 421);
            splitContainer.Panel1.ResumeLayout(false);
            splitContainer.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(splitContainer)).EndInit();
            splitContainer.ResumeLayout(false);
            treePanel.ResumeLayout(false);
            contentsPanel.ResumeLayout(false);
            contentsPanel.PerformLayout();
            this.outerBottomPanel.ResumeLayout(false);
            this.outerBottomPanel.PerformLayout();
            this.bottomPanel.ResumeLayout(false);
            this.bottomPanel.PerformLayout();
            this.headerPanel.ResumeLayout(false);
            this.headerPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.closeIcon)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.headerIcon)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
