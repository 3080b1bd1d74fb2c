using System.Drawing;
using System.Windows.Forms;
using LanbeVo;
using LorvoMex;
using NorvaRel;
using ZALVITRO.FormsUtilities.Controls;

namespace Torvivia.WindowsClient {
    partial class DashboardControl {
        System.ComponentModel.IContainer components = null;
        PictureBox userTasksPictureBox;
        TorviviaLinkLabel userTasksLinkLabel;
        Panel userTasksPanel;
        Panel messagesPanel;
        PictureBox messagesPictureBox;
        TorviviaLinkLabel messagesLinkLabel;
        TableLayoutPanel mainTopPanel;
        SplitContainer mainSplitContainer;
        TableLayoutPanel mainSplitTopPanel;
        PictureBox newDocsPictureBox;
        SolidLabel newDocsLabel;
        PictureBox lastEditedPictureBox;
        SolidLabel lastEditedLabel;
        TableLayoutPanel mainSplitBottomPanel;
        PictureBox favoritesPictureBox;
        SolidLabel favoritesLabel;
        PictureBox onDesktopPictureBox;
        SolidLabel onDesktopLabel;
        ContentInfoListView newDocsListView;
        ContentInfoListView lastEditedListView;
        ContentInfoListView favoritesListView;
        ContentInfoListView onDesktopListView;
        TableLayoutPanel headPanel;
        PictureBox homePictureBox;
        SolidLabel headerLabel;
        WrapLabel noNewDocsLabel;
        WrapLabel noLastEditedLabel;
        WrapLabel noFavoritesLabel;
        WrapLabel noOnDesktopLabel;

        /// <summary>
        /// Releases the resources used by the control.
        /// </summary>
        /// <param name="disposing">true to release managed resources as well.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && components != null) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        void InitializeComponent() {
            mainSplitContainer = new SplitContainer();
            mainSplitTopPanel = new TableLayoutPanel();
            newDocsPictureBox = new PictureBox();
            newDocsLabel = new SolidLabel();
            lastEditedPictureBox = new PictureBox();
            lastEditedLabel = new SolidLabel();
            noNewDocsLabel = new WrapLabel();
            newDocsListView = new ContentInfoListView();
            noLastEditedLabel = new WrapLabel();
            lastEditedListView = new ContentInfoListView();
            mainSplitBottomPanel = new TableLayoutPanel();
            favoritesPictureBox = new PictureBox();
            favoritesLabel = new SolidLabel();
            onDesktopPictureBox = new PictureBox();
            onDesktopLabel = new SolidLabel();
            noFavoritesLabel = new WrapLabel();
            favoritesListView = new ContentInfoListView();
            noOnDesktopLabel = new WrapLabel();
            onDesktopListView = new ContentInfoListView();
            mainTopPanel = new TableLayoutPanel();
            userTasksPanel = new Panel();
            userTasksPictureBox = new PictureBox();
            userTasksLinkLabel = new TorviviaLinkLabel();
            messagesPanel = new Panel();
            messagesPictureBox = new PictureBox();
            messagesLinkLabel = new TorviviaLinkLabel();
            headPanel = new TableLayoutPanel();
            homePictureBox = new PictureBox();
            headerLabel = new SolidLabel();
            Panel mainPanel = new Panel();
            Panel newDocsPanel = new Panel();
            Panel lastEditedPanel = new Panel();
            Panel favoritesPanel = new Panel();
            Panel onDesktopPanel = new Panel();
            mainPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)mainSplitContainer).BeginInit();
            mainSplitContainer.Panel1.SuspendLayout();
            mainSplitContainer.Panel2.SuspendLayout();
            mainSplitContainer.SuspendLayout();
            mainSplitTopPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)newDocsPictureBox).BeginInit();
            ((System.ComponentModel.ISupportInitialize)lastEditedPictureBox).BeginInit();
            newDocsPanel.SuspendLayout();
            lastEditedPanel.SuspendLayout();
            mainSplitBottomPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)favoritesPictureBox).BeginInit();
            ((System.ComponentModel.ISupportInitialize)onDesktopPictureBox).BeginInit();
            favoritesPanel.SuspendLayout();
            onDesktopPanel.SuspendLayout();
            mainTopPanel.SuspendLayout();
            userTasksPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)userTasksPictureBox).BeginInit();
            messagesPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)messagesPictureBox).BeginInit();
            headPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)homePictureBox).BeginInit();
            SuspendLayout();
            // 
            // mainPanel
            // 
            mainPanel.Controls.Add(mainSplitContainer);
            mainPanel.Controls.Add(mainTopPanel);
            mainPanel.Dock = DockStyle.Fill;
            mainPanel.Location = new Point(0, 54);
            mainPanel.Name = "mainPanel";
            mainPanel.Padding = new Padding(8, 0, 8, 0);
            mainPanel.Size = new Size(456, 560);
            mainPanel.TabIndex = 5;
            // 
            // mainSplitContainer
            // 
            mainSplitContainer.Dock = DockStyle.Fill;
            mainSplitContainer.FixedPanel = FixedPanel.Panel1;
            mainSplitContainer.IsSplitterFixed = true;
            mainSplitContainer.Location = new Point(8, 30);
            mainSplitContainer.Margin = new Padding(0);
            mainSplitContainer.Name = "mainSplitContainer";
            mainSplitContainer.Orientation = Orientation.Horizontal;
            mainSplitContainer.Panel1.Controls.Add(mainSplitTopPanel);
            mainSplitContainer.Panel2.Controls.Add(mainSplitBottomPanel);
            mainSplitContainer.Size = new Size(440, 530);
            mainSplitContainer.SplitterDistance = 200;
            mainSplitContainer.SplitterWidth = 1;
            mainSplitContainer.TabIndex = 3;
            // 
            // mainSplitTopPanel
            // 
            mainSplitTopPanel.ColumnCount = 4;
            mainSplitTopPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 25F));
            mainSplitTopPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            mainSplitTopPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 25F));
            mainSplitTopPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            mainSplitTopPanel.Controls.Add(newDocsPictureBox, 0, 0);
            mainSplitTopPanel.Controls.Add(newDocsLabel, 1, 0);
            mainSplitTopPanel.Controls.Add(lastEditedPictureBox, 2, 0);
            mainSplitTopPanel.Controls.Add(lastEditedLabel, 3, 0);
            mainSplitTopPanel.Controls.Add(newDocsPanel, 0, 1);
            mainSplitTopPanel.Controls.Add(lastEditedPanel, 2, 1);
            mainSplitTopPanel.Dock = DockStyle.Fill;
            mainSplitTopPanel.GrowStyle = TableLayoutPanelGrowStyle.FixedSize;
            mainSplitTopPanel.Location = new Point(0, 0);
            mainSplitTopPanel.Margin = new Padding(0);
            mainSplitTopPanel.Name = "mainSplitTopPanel";
            mainSplitTopPanel.RowCount = 2;
            mainSplitTopPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
            mainSplitTopPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            mainSplitTopPanel.Size = new Size(440, 200);
            mainSplitTopPanel.TabIndex = 0;
            // 
            // newDocsPictureBox
            // 
            newDocsPictureBox.Image = DefaultImage16.NewItems;
            newDocsPictureBox.Location = new Point(3, 5);
            newDocsPictureBox.Margin = new Padding(3, 5, 0, 3);
            newDocsPictureBox.Name = "newDocsPictureBox";
            newDocsPictureBox.Padding = new Padding(4, 3, 2, 3);
            newDocsPictureBox.Size = new Size(22, 22);
            newDocsPictureBox.TabIndex = 0;
            newDocsPictureBox.TabStop = false;
            // 
            // newDocsLabel
            // 
            newDocsLabel.Dock = DockStyle.Fill;
            newDocsLabel.Font = new Font("Tahoma", 8.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
            newDocsLabel.Location = new Point(25, 0);
            newDocsLabel.Margin = new Padding(0);
            newDocsLabel.Name = "newDocsLabel";
            newDocsLabel.Padding = new Padding(0, 9, 0, 0);
            newDocsLabel.Size = new Size(195, 30);
            newDocsLabel.TabIndex = 1;
            newDocsLabel.Text = "Neue Dokumente";
            // 
            // lastEditedPictureBox
            // 
            lastEditedPictureBox.Image = DefaultImage16.LastEdited;
            lastEditedPictureBox.Location = new Point(223, 5);
            lastEditedPictureBox.Margin = new Padding(3, 5, 0, 3);
            lastEditedPictureBox.Name = "lastEditedPictureBox";
            lastEditedPictureBox.Padding = new Padding(4, 3, 2, 3);
            lastEditedPictureBox.Size = new Size(22, 22);
            lastEditedPictureBox.TabIndex = 2;
            lastEditedPictureBox.TabStop = false;
            // 
            // lastEditedLabel
            // 
            lastEditedLabel.Dock = DockStyle.Fill;
            lastEditedLabel.Font = new Font("Tahoma", 8.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
            lastEditedLabel.Location = new Point(245, 0);
            lastEditedLabel.Margin = new Padding(0);
            lastEditedLabel.Name = "lastEditedLabel";
            lastEditedLabel.Padding = new Padding(0, 9, 0, 0);
            lastEditedLabel.Size = new Size(195, 30);
            lastEditedLabel.TabIndex = 3;
            lastEditedLabel.Text = "Zuletzt bearbeitet";
            // 
            // newDocsPanel
            // 
            mainSplitTopPanel.SetColumnSpan(newDocsPanel, 2);
            newDocsPanel.Controls.Add(noNewDocsLabel);
            newDocsPanel.Controls.Add(newDocsListView);
            newDocsPanel.Dock = DockStyle.Fill;
            newDocsPanel.Location = new Point(23, 33);
            newDocsPanel.Margin = new Padding(23, 3, 7, 10);
            newDocsPanel.Name = "newDocsPanel";
            newDocsPanel.Size = new Size(190, 157);
            newDocsPanel.TabIndex = 6;
            // 
            // noNewDocsLabel
            // 
            noNewDocsLabel.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            noNewDocsLabel.Location = new Point(22, 1);
            noNewDocsLabel.Name = "noNewDocsLabel";
            noNewDocsLabel.Size = new Size(168, 13);
            noNewDocsLabel.TabIndex = 5;
            noNewDocsLabel.Text = "Es sind keine Einträge vorhanden";
            // 
            // newDocsListView
            // 
            newDocsListView.Location = new Point(0, 0);
            newDocsListView.Margin = new Padding(0);
            newDocsListView.Name = "newDocsListView";
            newDocsListView.Size = new Size(190, 157);
            newDocsListView.TabIndex = 4;
            newDocsListView.UseCompatibleStateImageBehavior = false;
            newDocsListView.SelectionChanged += NewDocsListViewSelectionChanged;
            newDocsListView.ReClickAtSelectedItem += NewDocsListViewReClickAtSelectedItem;
            newDocsListView.DoubleClick += ContentInfoListViewDoubleClick;
            // 
            // lastEditedPanel
            // 
            mainSplitTopPanel.SetColumnSpan(lastEditedPanel, 2);
            lastEditedPanel.Controls.Add(noLastEditedLabel);
            lastEditedPanel.Controls.Add(lastEditedListView);
            lastEditedPanel.Dock = DockStyle.Fill;
            lastEditedPanel.Location = new Point(243, 33);
            lastEditedPanel.Margin = new Padding(23, 3, 7, 10);
            lastEditedPanel.Name = "lastEditedPanel";
            lastEditedPanel.Size = new Size(190, 157);
            lastEditedPanel.TabIndex = 7;
            // 
            // noLastEditedLabel
            // 
            noLastEditedLabel.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            noLastEditedLabel.Location = new Point(22, 1);
            noLastEditedLabel.Name = "noLastEditedLabel";
            noLastEditedLabel.Size = new Size(168, 13);
            noLastEditedLabel.TabIndex = 6;
            noLastEditedLabel.Text = "Es sind keine Einträge vorhanden";
            // 
            // lastEditedListView
            // 
            lastEditedListView.Location = new Point(0, 0);
            lastEditedListView.Margin = new Padding(0);
            lastEditedListView.Name = "lastEditedListView";
            lastEditedListView.Size = new Size(190, 157);
            lastEditedListView.TabIndex = 5;
            lastEditedListView.UseCompatibleStateImageBehavior = false;
            lastEditedListView.SelectionChanged += LastEditedListViewSelectionChanged;
            lastEditedListView.ReClickAtSelectedItem += LastEditedListViewReClickAtSelectedItem;
            lastEditedListView.DoubleClick += ContentInfoListViewDoubleClick;
            // 
            // mainSplitBottomPanel
            // 
            mainSplitBottomPanel.ColumnCount = 4;
            mainSplitBottomPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 25F));
            mainSplitBottomPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            mainSplitBottomPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 25F));
            mainSplitBottomPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            mainSplitBottomPanel.Controls.Add(favoritesPictureBox, 0, 0);
            mainSplitBottomPanel.Controls.Add(favoritesLabel, 1, 0);
            mainSplitBottomPanel.Controls.Add(onDesktopPictureBox, 2, 0);
            mainSplitBottomPanel.Controls.Add(onDesktopLabel, 3, 0);
            mainSplitBottomPanel.Controls.Add(favoritesPanel, 0, 1);
            mainSplitBottomPanel.Controls.Add(onDesktopPanel, 2, 1);
            mainSplitBottomPanel.Dock = DockStyle.Fill;
            mainSplitBottomPanel.GrowStyle = TableLayoutPanelGrowStyle.FixedSize;
            mainSplitBottomPanel.Location = new Point(0, 0);
            mainSplitBottomPanel.Margin = new Padding(0);
            mainSplitBottomPanel.Name = "mainSplitBottomPanel";
            mainSplitBottomPanel.RowCount = 2;
            mainSplitBottomPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
            mainSplitBottomPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            mainSplitBottomPanel.Size = new Size(440, 329);
            mainSplitBottomPanel.TabIndex = 0;
            // 
            // favoritesPictureBox
            // 
            favoritesPictureBox.Image = DefaultImage16.Favorite;
            favoritesPictureBox.Location = new Point(3, 5);
            favoritesPictureBox.Margin = new Padding(3, 5, 0, 3);
            favoritesPictureBox.Name = "favoritesPictureBox";
            favoritesPictureBox.Padding = new Padding(4, 3, 2, 3);
            favoritesPictureBox.Size = new Size(22, 22);
            favoritesPictureBox.TabIndex = 0;
            favoritesPictureBox.TabStop = false;
            // 
            // favoritesLabel
            // 
            favoritesLabel.AutoSize = true;
            favoritesLabel.Dock = DockStyle.Fill;
            favoritesLabel.Font = new Font("Tahoma", 8.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
            favoritesLabel.Location = new Point(25, 0);
            favoritesLabel.Margin = new Padding(0);
            favoritesLabel.Name = "favoritesLabel";
            favoritesLabel.Padding = new Padding(0, 9, 0, 0);
            favoritesLabel.Size = new Size(195, 30);
            favoritesLabel.TabIndex = 1;
            favoritesLabel.Text = "Favoriten";
            // 
            // onDesktopPictureBox
            // 
            onDesktopPictureBox.Image = DefaultImage16.InProgress;
            onDesktopPictureBox.Location = new Point(223, 5);
            onDesktopPictureBox.Margin = new Padding(3, 5, 0, 3);
            onDesktopPictureBox.Name = "onDesktopPictureBox";
            onDesktopPictureBox.Padding = new Padding(4, 3, 2, 3);
            onDesktopPictureBox.Size = new Size(22, 22);
            onDesktopPictureBox.TabIndex = 2;
            onDesktopPictureBox.TabStop = false;
            // 
            // onDesktopLabel
            // 
            onDesktopLabel.Dock = DockStyle.Fill;
            onDesktopLabel.Font = new Font("Tahoma", 8.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
            onDesktopLabel.Location = new Point(245, 0);
            onDesktopLabel.Margin = new Padding(0);
            onDesktopLabel.Name = "onDesktopLabel";
            onDesktopLabel.Padding = new Padding(0, 9, 0, 0);
            onDesktopLabel.Size = new Size(195, 30);
            onDesktopLabel.TabIndex = 3;
            onDesktopLabel.Text = "Auf dem Schreibtisch";
            // 
            // favoritesPanel
            // 
            mainSplitBottomPanel.SetColumnSpan(favoritesPanel, 2);
            favoritesPanel.Controls.Add(noFavoritesLabel);
            favoritesPanel.Controls.Add(favoritesListView);
            favoritesPanel.Dock = DockStyle.Fill;
            favoritesPanel.Location = new Point(23, 33);
            favoritesPanel.Margin = new Padding(23, 3, 7, 0);
            favoritesPanel.Name = "favoritesPanel";
            favoritesPanel.Size = new Size(190, 296);
            favoritesPanel.TabIndex = 6;
            // 
            // noFavoritesLabel
            // 
            noFavoritesLabel.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            noFavoritesLabel.Location = new Point(22, 1);
            noFavoritesLabel.Name = "noFavoritesLabel";
            noFavoritesLabel.Size = new Size(168, 13);
            noFavoritesLabel.TabIndex = 7;
            noFavoritesLabel.Text = "Es sind keine Einträge vorhanden";
            // 
            // favoritesListView
            // 
            favoritesListView.Location = new Point(0, 0);
            favoritesListView.Margin = new Padding(0);
            favoritesListView.Name = "favoritesListView";
            favoritesListView.Size = new Size(190, 296);
            favoritesListView.TabIndex = 4;
            favoritesListView.UseCompatibleStateImageBehavior = false;
            favoritesListView.SelectionChanged += FavoritesListViewSelectionChanged;
            favoritesListView.DeleteKeyPressed += FavoritesListViewDeleteKeyPressed;
            favoritesListView.ReClickAtSelectedItem += FavoritesListViewReClickAtSelectedItem;
            favoritesListView.DoubleClick += ContentInfoListViewDoubleClick;
            // 
            // onDesktopPanel
            // 
            mainSplitBottomPanel.SetColumnSpan(onDesktopPanel, 2);
            onDesktopPanel.Controls.Add(noOnDesktopLabel);
            onDesktopPanel.Controls.Add(onDesktopListView);
            onDesktopPanel.Dock = DockStyle.Fill;
            onDesktopPanel.Location = new Point(243, 33);
            onDesktopPanel.Margin = new Padding(23, 3, 7, 0);
            onDesktopPanel.Name = "onDesktopPanel";
            onDesktopPanel.Size = new Size(190, 296);
            onDesktopPanel.TabIndex = 7;
            // 
            // noOnDesktopLabel
            // 
            noOnDesktopLabel.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            noOnDesktopLabel.Location = new Point(22, 1);
            noOnDesktopLabel.Name = "noOnDesktopLabel";
            noOnDesktopLabel.Size = new Size(168, 13);
            noOnDesktopLabel.TabIndex = 8;
            noOnDesktopLabel.Text = "Es sind keine Einträge vorhanden";
            // 
            // onDesktopListView
            // 
            onDesktopListView.Location = new Point(0, 0);
            onDesktopListView.Margin = new Padding(0);
            onDesktopListView.Name = "onDesktopListView";
            onDesktopListView.Size = new Size(190, 296);
            onDesktopListView.TabIndex = 5;
            onDesktopListView.UseCompatibleStateImageBehavior = false;
            onDesktopListView.SelectionChanged += OnDesktopListViewSelectionChanged;
            onDesktopListView.ReClickAtSelectedItem += OnDesktopListViewReClickAtSelectedItem;
            onDesktopListView.DoubleClick += ContentInfoListViewDoubleClick;
            // 
            // mainTopPanel
            // 
            mainTopPanel.BackColor = Color.White;
            mainTopPanel.ColumnCount = 2;
            mainTopPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            mainTopPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            mainTopPanel.Controls.Add(userTasksPanel, 0, 0);
            mainTopPanel.Controls.Add(messagesPanel, 1, 0);
            mainTopPanel.Dock = DockStyle.Top;
            mainTopPanel.Location = new Point(8, 0);
            mainTopPanel.Name = "mainTopPanel";
            mainTopPanel.RowCount = 1;
            mainTopPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 50F));
            mainTopPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 50F));
            mainTopPanel.Size = new Size(440, 30);
            mainTopPanel.TabIndex = 2;
            mainTopPanel.Visible = false;
            // 
            // userTasksPanel
            // 
            userTasksPanel.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            userTasksPanel.Controls.Add(userTasksPictureBox);
            userTasksPanel.Controls.Add(userTasksLinkLabel);
            userTasksPanel.Dock = DockStyle.Fill;
            userTasksPanel.Location = new Point(0, 0);
            userTasksPanel.Margin = new Padding(0);
            userTasksPanel.Name = "userTasksPanel";
            userTasksPanel.Size = new Size(220, 30);
            userTasksPanel.TabIndex = 3;
            userTasksPanel.Visible = false;
            userTasksPanel.VisibleChanged += UserTasksPanelOrMessagesPanelVisibleChanged;
            // 
            // userTasksPictureBox
            // 
            userTasksPictureBox.Image = DefaultImage16.DocTask;
            userTasksPictureBox.Location = new Point(3, 5);
            userTasksPictureBox.Name = "userTasksPictureBox";
            userTasksPictureBox.Padding = new Padding(4, 3, 2, 3);
            userTasksPictureBox.Size = new Size(22, 22);
            userTasksPictureBox.TabIndex = 0;
            userTasksPictureBox.TabStop = false;
            // 
            // userTasksLinkLabel
            // 
            userTasksLinkLabel.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            userTasksLinkLabel.AutoEllipsis = true;
            userTasksLinkLabel.AutoSize = false;
            userTasksLinkLabel.Location = new Point(25, 4);
            userTasksLinkLabel.Name = "userTasksLinkLabel";
            userTasksLinkLabel.Size = new Size(191, 22);
            userTasksLinkLabel.TabIndex = 1;
            userTasksLinkLabel.Text = "Es sind Aufgaben vorhanden";
            userTasksLinkLabel.TextAlign = ContentAlignment.MiddleLeft;
            userTasksLinkLabel.LinkClicked += UserTasksLinkLabelLinkClicked;
            // 
            // messagesPanel
            // 
            messagesPanel.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            messagesPanel.Controls.Add(messagesPictureBox);
            messagesPanel.Controls.Add(messagesLinkLabel);
            messagesPanel.Dock = DockStyle.Fill;
            messagesPanel.Location = new Point(220, 0);
            messagesPanel.Margin = new Padding(0);
            messagesPanel.Name = "messagesPanel";
            messagesPanel.Size = new Size(220, 30);
            messagesPanel.TabIndex = 4;
            messagesPanel.Visible = false;
            messagesPanel.VisibleChanged += UserTasksPanelOrMessagesPanelVisibleChanged;
            // 
            // messagesPictureBox
            // 
            messagesPictureBox.Image = DefaultImage16.Messages;
            messagesPictureBox.Location = new Point(3, 5);
            messagesPictureBox.Name = "messagesPictureBox";
            messagesPictureBox.Padding = new Padding(4, 3, 2, 3);
            messagesPictureBox.Size = new Size(22, 22);
            messagesPictureBox.TabIndex = 2;
            messagesPictureBox.TabStop = false;
            // 
            // messagesLinkLabel
            // 
            messagesLinkLabel.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            messagesLinkLabel.AutoEllipsis = true;
            messagesLinkLabel.AutoSize = false;
            messagesLinkLabel.Location = new Point(25, 4);
            messagesLinkLabel.Name = "messagesLinkLabel";
            messagesLinkLabel.Size = new Size(195, 22);
            messagesLinkLabel.TabIndex = 3;
            messagesLinkLabel.Text = "Es sind neue Mitteilungen vorhanden";
            messagesLinkLabel.TextAlign = ContentAlignment.MiddleLeft;
            messagesLinkLabel.LinkClicked += MessagesLinkLabelLinkClicked;
            // 
            // headPanel
            // 
            headPanel.BackColor = Color.FromArgb(240, 240, 240);
            headPanel.ColumnCount = 2;
            headPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 48F));
            headPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            headPanel.Controls.Add(homePictureBox, 0, 0);
            headPanel.Controls.Add(headerLabel, 1, 0);
            headPanel.Dock = DockStyle.Top;
            headPanel.GrowStyle = TableLayoutPanelGrowStyle.FixedSize;
            headPanel.Location = new Point(0, 0);
            headPanel.Name = "headPanel";
            headPanel.RowCount = 1;
            headPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            headPanel.Size = new Size(456, 54);
            headPanel.TabIndex = 4;
            // 
            // homePictureBox
            // 
            homePictureBox.Image = DefaultImage32.Home;
            homePictureBox.Location = new Point(10, 11);
            homePictureBox.Margin = new Padding(10, 11, 3, 3);
            homePictureBox.Name = "homePictureBox";
            homePictureBox.Size = new Size(32, 32);
            homePictureBox.TabIndex = 0;
            homePictureBox.TabStop = false;
            // 
            // headerLabel
            // 
            headerLabel.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            headerLabel.Font = new Font("Microsoft Sans Serif", 15.75F);
            headerLabel.Location = new Point(51, 15);
            headerLabel.Margin = new Padding(3, 15, 8, 0);
            headerLabel.Name = "headerLabel";
            headerLabel.Size = new Size(397, 23);
            headerLabel.TabIndex = 1;
            headerLabel.Text = "Cockpit";
            // 
            // DashboardControl
            // 
            AutoScaleMode = AutoScaleMode.Inherit;
            BackColor = Color.White;
            Controls.Add(mainPanel);
            Controls.Add(headPanel);
            MinimumSize = new Size(456, 200);
            Name = "DashboardControl";
            Padding = new Padding(0, 0, 0, 6);
            Size = new Size(456, 620);
            mainPanel.ResumeLayout(false);
            mainSplitContainer.Panel1.ResumeLayout(false);
            mainSplitContainer.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)mainSplitContainer).EndInit();
            mainSplitContainer.ResumeLayout(false);
            mainSplitTopPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)newDocsPictureBox).EndInit();
            ((System.ComponentModel.ISupportInitialize)lastEditedPictureBox).EndInit();
            newDocsPanel.ResumeLayout(false);
            lastEditedPanel.ResumeLayout(false);
            mainSplitBottomPanel.ResumeLayout(false);
            mainSplitBottomPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)favoritesPictureBox).EndInit();
            ((System.ComponentModel.ISupportInitialize)onDesktopPictureBox).EndInit();
            favoritesPanel.ResumeLayout(false);
            onDesktopPanel.ResumeLayout(false);
            mainTopPanel.ResumeLayout(false);
            userTasksPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)userTasksPictureBox).EndInit();
            messagesPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)messagesPictureBox).EndInit();
            headPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)homePictureBox).EndInit();
            ResumeLayout(false);
        }
    }
}
