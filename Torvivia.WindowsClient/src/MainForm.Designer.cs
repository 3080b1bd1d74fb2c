namespace Torvivia.WindowsClient
{
	#region

	using System.Windows.Forms;

	using LanbeVo;

	using ZALVITRO.FormsUtilities.Controls;

	#endregion

	/// <summary>
	/// The main form.
	/// </summary>
	internal sealed partial class MainForm
	{
		#region Methods

		/// <summary>
		/// The initialize component.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources =
				new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
			System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
			this.leftPanel = new System.Windows.Forms.Panel();
			this.groupsPanel = new System.Windows.Forms.Panel();
			this.groupDataView = new LanbeVo.DataView();
			this.generalCtxMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.contactsPanel = new System.Windows.Forms.Panel();
			this.contactsDataView = new LanbeVo.DataView();
			this.messagesPanel = new System.Windows.Forms.Panel();
			this.mainMessageGroupControl = new MainMessageGroupControl(this.components);
			this.searchPanel = new System.Windows.Forms.Panel();
			this.tasksPanel = new System.Windows.Forms.Panel();
			this.tasksDataView = new LanbeVo.DataView();
			this.leftButtonsPanel = new System.Windows.Forms.Panel();
			this.leftPanelButtons = new ZALVITRO.FormsUtilities.Controls.ToolStripEx();
			this.groupsButton = new System.Windows.Forms.ToolStripButton();
			this.contactsButton = new System.Windows.Forms.ToolStripButton();
			this.messagesButton = new System.Windows.Forms.ToolStripButton();
			this.tasksButton = new System.Windows.Forms.ToolStripButton();
			this.searchTabButton = new System.Windows.Forms.ToolStripButton();
			this.searchButton = new ZALVITRO.FormsUtilities.Controls.FlatButton();
			this.rightPanel = new System.Windows.Forms.Panel();
			this.toolboxControl = new Torvivia.WindowsClient.ToolboxControl();
			this.toolTip = new System.Windows.Forms.ToolTip(this.components);
			this.headerPanel = new System.Windows.Forms.Panel();
			this.dashboardButton = new ZALVITRO.FormsUtilities.Controls.FlatButton();
			this.topMenu = new ZALVITRO.FormsUtilities.Controls.ToolStripEx();
			this.userMenuBtn = new System.Windows.Forms.ToolStripDropDownButton();
			this.userOnlineMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.userBusyMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.userLogoffMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.userProfileMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
			this.autoLoginMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.autoStartMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.settingsMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator7 = new System.Windows.Forms.ToolStripSeparator();
			this.helpMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.firstHelpMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.smartGuideItem = new System.Windows.Forms.ToolStripMenuItem();
			this.videosMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.faqMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
			this.mainSupportMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.supportMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
			this.activatePrinterInstallMessage = new System.Windows.Forms.ToolStripMenuItem();
			this.restartPrinterService = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
			this.openLogFolderMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator8 = new System.Windows.Forms.ToolStripSeparator();
			this.supportToolsMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.repairToolMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.devModeMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.notifyIcon = new System.Windows.Forms.NotifyIcon(this.components);
			this.notifyIconCtxMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.openTrayMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
			this.onlineTrayMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.busyTrayMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.logOffTrayMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.leftSplitter = new System.Windows.Forms.Splitter();
			this.rightSplitter = new System.Windows.Forms.Splitter();
			this.bottomPanel = new System.Windows.Forms.TableLayoutPanel();
			this.syncStatePictureBox = new System.Windows.Forms.PictureBox();
			this.syncStateLabel = new LanbeVo.FlexLabel();
			this.premiumLinkLabel = new LanbeVo.TorviviaLinkLabel();
			this.middlePanel = new System.Windows.Forms.Panel();
			this.dashboard = new Torvivia.WindowsClient.DashboardControl();
			this.groupControlPanel = new System.Windows.Forms.Panel();
			this.mainContentControl = new Torvivia.WindowsClient.MainContentControl();
			this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
			this.serverStateToolTip = new System.Windows.Forms.ToolTip(this.components);
			toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
			this.controlsPanel.SuspendLayout();
			this.leftPanel.SuspendLayout();
			this.groupsPanel.SuspendLayout();
			this.contactsPanel.SuspendLayout();
			this.messagesPanel.SuspendLayout();
			this.tasksPanel.SuspendLayout();
			this.leftButtonsPanel.SuspendLayout();
			this.leftPanelButtons.SuspendLayout();
			this.rightPanel.SuspendLayout();
			this.headerPanel.SuspendLayout();
			this.topMenu.SuspendLayout();
			this.notifyIconCtxMenu.SuspendLayout();
			this.bottomPanel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.syncStatePictureBox)).BeginInit();
			this.middlePanel.SuspendLayout();
			this.SuspendLayout();
			// 
			// toolStripSeparator1
			// 
			toolStripSeparator1.Name = "toolStripSeparator1";
			toolStripSeparator1.Size = new System.Drawing.Size(196, 6);
			// 
			// controlsPanel
			//
			this.controlsPanel.Controls.Add(this.middlePanel);
			this.controlsPanel.Controls.Add(this.rightSplitter);
			this.controlsPanel.Controls.Add(this.rightPanel);
			this.controlsPanel.Controls.Add(this.leftSplitter);
			this.controlsPanel.Controls.Add(this.leftPanel);
			this.controlsPanel.Controls.Add(this.headerPanel);
			this.controlsPanel.Controls.Add(this.bottomPanel);
			this.controlsPanel.Size = new System.Drawing.Size(1014, 695);
			// 
			// leftPanel
			// 
			this.leftPanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.leftPanel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
			this.leftPanel.Controls.Add(this.groupsPanel);
			this.leftPanel.Controls.Add(this.contactsPanel);
			this.leftPanel.Controls.Add(this.messagesPanel);
			this.leftPanel.Controls.Add(this.searchPanel);
			this.leftPanel.Controls.Add(this.tasksPanel);
			this.leftPanel.Controls.Add(this.leftButtonsPanel);
			this.leftPanel.Dock = System.Windows.Forms.DockStyle.Left;
			this.leftPanel.Location = new System.Drawing.Point(0, 55);
			this.leftPanel.Name = "leftPanel";
			this.leftPanel.Padding = new System.Windows.Forms.Padding(0, 0, 0, 1);
			this.leftPanel.Size = new System.Drawing.Size(262, 584);
			this.leftPanel.TabIndex = 2;
			this.leftPanel.SizeChanged += new System.EventHandler(this.LeftPanelSizeChanged);
			// 
			// groupsPanel
			// 
			this.groupsPanel.Controls.Add(this.groupDataView);
			this.groupsPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.groupsPanel.Location = new System.Drawing.Point(0, 54);
			this.groupsPanel.Name = "groupsPanel";
			this.groupsPanel.Size = new System.Drawing.Size(262, 529);
			this.groupsPanel.TabIndex = 0;
			this.groupsPanel.Visible = false;
			// 
			// groupDataView
			// 
			this.groupDataView.AllowDrop = true;
			this.groupDataView.BackColor = System.Drawing.Color.White;
			this.groupDataView.ContextMenuStrip = this.generalCtxMenu;
			this.groupDataView.Dock = System.Windows.Forms.DockStyle.Fill;
			this.groupDataView.FooterVisible = false;
			this.groupDataView.InitialViewType = LanbeVo.DataViewType.Details;
			this.groupDataView.Location = new System.Drawing.Point(0, 0);
			this.groupDataView.MultiSelect = false;
			this.groupDataView.Name = "groupDataView";
			this.groupDataView.Size = new System.Drawing.Size(262, 529);
			this.groupDataView.TabIndex = 1;
			this.groupDataView.ViewTypeChangeable = false;
			this.groupDataView.ClientSizeChanged += new System.EventHandler(this.GroupDataViewSizeChanged);
			this.groupDataView.DragDrop += new System.Windows.Forms.DragEventHandler(this.GroupDataViewDragDrop);
			this.groupDataView.DragEnter += new System.Windows.Forms.DragEventHandler(this.GroupDataViewDragEnterAndOver);
			this.groupDataView.DragOver += new System.Windows.Forms.DragEventHandler(this.GroupDataViewDragEnterAndOver);
			this.groupDataView.EnterKeyPressed += new System.EventHandler(this.GroupDataViewEnterKeyPressed);
			this.groupDataView.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.GroupDataViewMouseDoubleClick);
			this.groupDataView.ReSelectSelectedItem += new System.EventHandler(this.GroupDataViewReSelectSelectedItem);
			this.groupDataView.SelectionChanged += new System.EventHandler<LanbeVo.DataViewSelectionChangedEventArgs>(this.GroupDataViewSelectionChanged);
			// 
			// generalCtxMenu
			// 
			this.generalCtxMenu.Name = "groupCtxMenu";
			this.generalCtxMenu.Size = new System.Drawing.Size(61, 4);
			// 
			// contactsPanel
			// 
			this.contactsPanel.Controls.Add(this.contactsDataView);
			this.contactsPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.contactsPanel.Location = new System.Drawing.Point(0, 54);
			this.contactsPanel.Name = "contactsPanel";
			this.contactsPanel.Size = new System.Drawing.Size(262, 529);
			this.contactsPanel.TabIndex = 0;
			this.contactsPanel.Visible = false;
			// 
			// contactsDataView
			// 
			this.contactsDataView.BackColor = System.Drawing.Color.White;
			this.contactsDataView.ContextMenuStrip = this.generalCtxMenu;
			this.contactsDataView.Dock = System.Windows.Forms.DockStyle.Fill;
			this.contactsDataView.FooterVisible = false;
			this.contactsDataView.InitialViewType = LanbeVo.DataViewType.Details;
			this.contactsDataView.Location = new System.Drawing.Point(0, 0);
			this.contactsDataView.Name = "contactsDataView";
			this.contactsDataView.Size = new System.Drawing.Size(262, 529);
			this.contactsDataView.TabIndex = 3;
			this.contactsDataView.ViewTypeChangeable = false;
			this.contactsDataView.ItemDrag += new System.EventHandler<System.Windows.Forms.ItemDragEventArgs>(this.ContactsDataViewItemDrag);
			this.contactsDataView.SelectionChanged += new System.EventHandler<LanbeVo.DataViewSelectionChangedEventArgs>(this.ContactsDataViewSelectionChanged);
			this.contactsDataView.EnterKeyPressed += new System.EventHandler(this.ContactsDataViewEnterKeyPressed);
			this.contactsDataView.ClientSizeChanged += new System.EventHandler(this.ContactsDataViewSizeChanged);
			this.contactsDataView.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.ContactsDataViewDoubleClick);
			// 
			// messagesPanel
			// 
			this.messagesPanel.AutoScroll = true;
			this.messagesPanel.Controls.Add(this.mainMessageGroupControl);
			this.messagesPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.messagesPanel.Location = new System.Drawing.Point(0, 54);
			this.messagesPanel.Name = "messagesPanel";
			this.messagesPanel.Size = new System.Drawing.Size(262, 529);
			this.messagesPanel.TabIndex = 0;
			this.messagesPanel.Visible = false;
			// 
			// mainMessageGroupControl
			// 
			this.mainMessageGroupControl.AutoSize = true;
			this.mainMessageGroupControl.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.mainMessageGroupControl.BackColor = System.Drawing.Color.Transparent;
			this.mainMessageGroupControl.Dock = System.Windows.Forms.DockStyle.Top;
			this.mainMessageGroupControl.Font = new System.Drawing.Font("Tahoma", 8.25F);
			this.mainMessageGroupControl.Location = new System.Drawing.Point(0, 0);
			this.mainMessageGroupControl.Margin = new System.Windows.Forms.Padding(0);
			this.mainMessageGroupControl.MinimumSize = new System.Drawing.Size(262, 60);
			this.mainMessageGroupControl.Name = "mainMessageGroupControl";
			this.mainMessageGroupControl.Size = new System.Drawing.Size(262, 60);
			this.mainMessageGroupControl.TabIndex = 0;
			// 
			// searchPanel
			// 
			this.searchPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.searchPanel.Location = new System.Drawing.Point(0, 54);
			this.searchPanel.Name = "searchPanel";
			this.searchPanel.Size = new System.Drawing.Size(262, 529);
			this.searchPanel.TabIndex = 0;
			this.searchPanel.Visible = false;
			// 
			// tasksPanel
			// 
			this.tasksPanel.Controls.Add(this.tasksDataView);
			this.tasksPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tasksPanel.Location = new System.Drawing.Point(0, 54);
			this.tasksPanel.Name = "tasksPanel";
			this.tasksPanel.Size = new System.Drawing.Size(262, 529);
			this.tasksPanel.TabIndex = 0;
			this.tasksPanel.Visible = false;
			// 
			// tasksDataView
			// 
			this.tasksDataView.BackColor = System.Drawing.Color.White;
			this.tasksDataView.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tasksDataView.FooterVisible = false;
			this.tasksDataView.InitialViewType = LanbeVo.DataViewType.Details;
			this.tasksDataView.Location = new System.Drawing.Point(0, 0);
			this.tasksDataView.MultiSelect = false;
			this.tasksDataView.Name = "tasksDataView";
			this.tasksDataView.Size = new System.Drawing.Size(262, 529);
			this.tasksDataView.TabIndex = 2;
			this.tasksDataView.ViewTypeChangeable = false;
			this.tasksDataView.ClientSizeChanged += new System.EventHandler(this.TasksDataViewSizeChanged);
			this.tasksDataView.EnterKeyPressed += new System.EventHandler(this.TasksDataViewEnterKeyPressed);
			this.tasksDataView.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.TasksDataViewMouseDoubleClick);
			this.tasksDataView.ReSelectSelectedItem += new System.EventHandler(this.TasksDataViewReSelectSelectedItem);
			this.tasksDataView.SelectionChanged += new System.EventHandler<LanbeVo.DataViewSelectionChangedEventArgs>(this.TasksDataViewSelectionChanged);
			// 
			// leftButtonsPanel
			// 
			this.leftButtonsPanel.Controls.Add(this.leftPanelButtons);
			this.leftButtonsPanel.Dock = System.Windows.Forms.DockStyle.Top;
			this.leftButtonsPanel.Location = new System.Drawing.Point(0, 0);
			this.leftButtonsPanel.Name = "leftButtonsPanel";
			this.leftButtonsPanel.Size = new System.Drawing.Size(262, 54);
			this.leftButtonsPanel.TabIndex = 0;
			// 
			// leftPanelButtons
			// 
			this.leftPanelButtons.ClickThrough = true;
			this.leftPanelButtons.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.leftPanelButtons.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
			this.leftPanelButtons.HideWhiteLine = true;
			this.leftPanelButtons.ImageScalingSize = new System.Drawing.Size(32, 32);
			this.leftPanelButtons.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.groupsButton,
            this.contactsButton,
            this.messagesButton,
            this.tasksButton,
            this.searchTabButton});
			this.leftPanelButtons.Location = new System.Drawing.Point(0, 0);
			this.leftPanelButtons.Name = "leftPanelButtons";
			this.leftPanelButtons.Size = new System.Drawing.Size(262, 54);
			this.leftPanelButtons.TabIndex = 0;
			// 
			// groupsButton
			// 
			this.groupsButton.Image = Torvivia.WindowsClient.DefaultImage32.Group;
			this.groupsButton.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.groupsButton.Margin = new System.Windows.Forms.Padding(2, 1, 0, 2);
			this.groupsButton.Name = "groupsButton";
			this.groupsButton.Size = new System.Drawing.Size(57, 51);
			this.groupsButton.Text = "Gruppen";
			this.groupsButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
			// 
			// contactsButton
			// 
			this.contactsButton.Image = Torvivia.WindowsClient.DefaultImage32.Contacts;
			this.contactsButton.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.contactsButton.Name = "contactsButton";
			this.contactsButton.Size = new System.Drawing.Size(58, 51);
			this.contactsButton.Text = "Kontakte";
			this.contactsButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
			// 
			// messagesButton
			// 
			this.messagesButton.Image = Torvivia.WindowsClient.DefaultImage32.Messages;
			this.messagesButton.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.messagesButton.Name = "messagesButton";
			this.messagesButton.Size = new System.Drawing.Size(79, 51);
			this.messagesButton.Text = "Mitteilungen";
			this.messagesButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
			// 
			// tasksButton
			// 
			this.tasksButton.Image = Torvivia.WindowsClient.DefaultImage32.DocTask;
			this.tasksButton.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.tasksButton.Name = "tasksButton";
			this.tasksButton.Size = new System.Drawing.Size(63, 51);
			this.tasksButton.Text = "Aufgaben";
			this.tasksButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
			this.tasksButton.Visible = false;
			// 
			// searchTabButton
			// 
			this.searchTabButton.Image = Torvivia.WindowsClient.DefaultImage32.Find;
			this.searchTabButton.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.searchTabButton.Name = "searchTabButton";
			this.searchTabButton.Size = new System.Drawing.Size(43, 51);
			this.searchTabButton.Text = "Suche";
			this.searchTabButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
			// 
			// searchButton
			// 
			this.searchButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.searchButton.BackgroundImage = Torvivia.WindowsClient.DefaultImage16.Searching;
			this.searchButton.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
			this.searchButton.FlatAppearance.BorderSize = 0;
			this.searchButton.FocusedBackColor = System.Drawing.Color.SlateGray;
			this.searchButton.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.searchButton.Location = new System.Drawing.Point(979, 10);
			this.searchButton.Name = "searchButton";
			this.searchButton.Size = new System.Drawing.Size(26, 26);
			this.searchButton.TabIndex = 5;
			this.searchButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
			this.searchButton.UseVisualStyleBackColor = false;
			this.searchButton.Click += new System.EventHandler(this.SearchButtonClick);
			// 
			// rightPanel
			// 
			this.rightPanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.rightPanel.Controls.Add(this.toolboxControl);
			this.rightPanel.Dock = System.Windows.Forms.DockStyle.Right;
			this.rightPanel.Location = new System.Drawing.Point(724, 55);
			this.rightPanel.Name = "rightPanel";
			this.rightPanel.Size = new System.Drawing.Size(290, 584);
			this.rightPanel.TabIndex = 6;
			this.rightPanel.SizeChanged += new System.EventHandler(this.RightPanelSizeChanged);
			// 
			// toolboxControl
			// 
			this.toolboxControl.DiffAndPreviewPanelSize = new System.Drawing.Size(290, 220);
			this.toolboxControl.Dock = System.Windows.Forms.DockStyle.Fill;
			this.toolboxControl.Location = new System.Drawing.Point(0, 0);
			this.toolboxControl.Name = "toolboxControl";
			this.toolboxControl.Size = new System.Drawing.Size(290, 584);
			this.toolboxControl.TabIndex = 0;
			// 
			// headerPanel
			// 
			this.headerPanel.BackColor = System.Drawing.Color.SlateGray;
			this.headerPanel.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
			this.headerPanel.Controls.Add(this.dashboardButton);
			this.headerPanel.Controls.Add(this.searchButton);
			this.headerPanel.Controls.Add(this.topMenu);
			this.headerPanel.Dock = System.Windows.Forms.DockStyle.Top;
			this.headerPanel.Location = new System.Drawing.Point(0, 0);
			this.headerPanel.Name = "headerPanel";
			this.headerPanel.Padding = new System.Windows.Forms.Padding(3, 0, 10, 0);
			this.headerPanel.Size = new System.Drawing.Size(1014, 55);
			this.headerPanel.TabIndex = 1;
			// 
			// dashboardButton
			// 
			this.dashboardButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.dashboardButton.BackgroundImage = Torvivia.WindowsClient.DefaultImage16.Dashboard;
			this.dashboardButton.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
			this.dashboardButton.FlatAppearance.BorderSize = 0;
			this.dashboardButton.FocusedBackColor = System.Drawing.Color.SlateGray;
			this.dashboardButton.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.dashboardButton.Location = new System.Drawing.Point(944, 10);
			this.dashboardButton.Name = "dashboardButton";
			this.dashboardButton.Size = new System.Drawing.Size(26, 26);
			this.dashboardButton.TabIndex = 6;
			this.dashboardButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
			this.dashboardButton.UseVisualStyleBackColor = false;
			this.dashboardButton.Click += new System.EventHandler(this.DashboardButtonClick);
			// 
			// topMenu
			// 
			this.topMenu.BackColor = System.Drawing.Color.Transparent;
			this.topMenu.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
			this.topMenu.ClickThrough = true;
			this.topMenu.Dock = System.Windows.Forms.DockStyle.Left;
			this.topMenu.Font = new System.Drawing.Font("Calibri", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.topMenu.GripMargin = new System.Windows.Forms.Padding(20, 5, 5, 5);
			this.topMenu.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
			this.topMenu.HideWhiteLine = true;
			this.topMenu.ImageScalingSize = new System.Drawing.Size(48, 48);
			this.topMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.userMenuBtn});
			this.topMenu.Location = new System.Drawing.Point(3, 0);
			this.topMenu.Name = "topMenu";
			this.topMenu.Padding = new System.Windows.Forms.Padding(0);
			this.topMenu.Size = new System.Drawing.Size(45, 55);
			this.topMenu.TabIndex = 3;
			// 
			// userMenuBtn
			// 
			this.userMenuBtn.AutoToolTip = false;
			this.userMenuBtn.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.userOnlineMenuItem,
            this.userBusyMenuItem,
            this.userLogoffMenuItem,
            toolStripSeparator1,
            this.userProfileMenuItem,
            this.toolStripSeparator3,
            this.autoLoginMenuItem,
            this.autoStartMenuItem,
            this.settingsMenuItem,
            this.toolStripSeparator7,
            this.helpMenuItem});
			this.userMenuBtn.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.userMenuBtn.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			this.userMenuBtn.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.userMenuBtn.Name = "userMenuBtn";
			this.userMenuBtn.Size = new System.Drawing.Size(44, 19);
			this.userMenuBtn.Text = "User";
			// 
			// userOnlineMenuItem
			// 
			this.userOnlineMenuItem.Enabled = false;
			this.userOnlineMenuItem.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			this.userOnlineMenuItem.Name = "userOnlineMenuItem";
			this.userOnlineMenuItem.Size = new System.Drawing.Size(199, 22);
			this.userOnlineMenuItem.Text = "Online";
			this.userOnlineMenuItem.Click += new System.EventHandler(this.UserOnlineMenuItemClick);
			// 
			// userBusyMenuItem
			// 
			this.userBusyMenuItem.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			this.userBusyMenuItem.Name = "userBusyMenuItem";
			this.userBusyMenuItem.Size = new System.Drawing.Size(199, 22);
			this.userBusyMenuItem.Text = "Beschäftigt";
			this.userBusyMenuItem.Click += new System.EventHandler(this.UserBusyMenuItemClick);
			// 
			// userLogoffMenuItem
			// 
			this.userLogoffMenuItem.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			this.userLogoffMenuItem.Name = "userLogoffMenuItem";
			this.userLogoffMenuItem.Size = new System.Drawing.Size(199, 22);
			this.userLogoffMenuItem.Text = "Abmelden";
			this.userLogoffMenuItem.Click += new System.EventHandler(this.UserLogoffMenuItemClick);
			// 
			// userProfileMenuItem
			// 
			this.userProfileMenuItem.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			this.userProfileMenuItem.Name = "userProfileMenuItem";
			this.userProfileMenuItem.Size = new System.Drawing.Size(199, 22);
			this.userProfileMenuItem.Text = "Profil";
			this.userProfileMenuItem.Click += new System.EventHandler(this.UserProfileMenuItemClick);
			// 
			// toolStripSeparator3
			// 
			this.toolStripSeparator3.Name = "toolStripSeparator3";
			this.toolStripSeparator3.Size = new System.Drawing.Size(196, 6);
			// 
			// autoLoginMenuItem
			// 
			this.autoLoginMenuItem.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			this.autoLoginMenuItem.Name = "autoLoginMenuItem";
			this.autoLoginMenuItem.Size = new System.Drawing.Size(199, 22);
			this.autoLoginMenuItem.Text = "Automatisch anmelden";
			this.autoLoginMenuItem.Click += new System.EventHandler(this.AutoLoginMenuItemClick);
			// 
			// autoStartMenuItem
			// 
			this.autoStartMenuItem.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			this.autoStartMenuItem.Name = "autoStartMenuItem";
			this.autoStartMenuItem.Size = new System.Drawing.Size(199, 22);
			this.autoStartMenuItem.Text = "Automatisch starten";
			this.autoStartMenuItem.Click += new System.EventHandler(this.AutoStartMenuItemClick);
			// 
			// settingsMenuItem
			// 
			this.settingsMenuItem.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			this.settingsMenuItem.Name = "settingsMenuItem";
			this.settingsMenuItem.Size = new System.Drawing.Size(199, 22);
			this.settingsMenuItem.Text = "Einstellungen";
			this.settingsMenuItem.Visible = true;
			this.settingsMenuItem.Click += new System.EventHandler(this.SettingsMenuItemClick);
			// 
			// toolStripSeparator7
			// 
			this.toolStripSeparator7.Name = "toolStripSeparator7";
			this.toolStripSeparator7.Size = new System.Drawing.Size(196, 6);
			// 
			// helpMenuItem
			// 
			this.helpMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.firstHelpMenuItem,
            this.smartGuideItem,
            this.videosMenuItem,
            this.faqMenuItem,
            this.toolStripSeparator6,
            this.mainSupportMenuItem});
			this.helpMenuItem.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			this.helpMenuItem.Name = "helpMenuItem";
			this.helpMenuItem.Size = new System.Drawing.Size(199, 22);
			this.helpMenuItem.Text = "Help";
			// 
			// firstHelpMenuItem
			// 
			this.firstHelpMenuItem.Name = "firstHelpMenuItem";
			this.firstHelpMenuItem.Size = new System.Drawing.Size(170, 22);
			this.firstHelpMenuItem.Text = "FirstHelp";
			this.firstHelpMenuItem.Visible = false;
			this.firstHelpMenuItem.Click += new System.EventHandler(this.FirstHelpMenuItemClick);
			// 
			// smartGuideItem
			// 
			this.smartGuideItem.Name = "smartGuideItem";
			this.smartGuideItem.Size = new System.Drawing.Size(170, 22);
			this.smartGuideItem.Text = "Handbuch";
			this.smartGuideItem.Click += new System.EventHandler(this.SmartGuideItemClick);
			// 
			// videosMenuItem
			// 
			this.videosMenuItem.Name = "videosMenuItem";
			this.videosMenuItem.Size = new System.Drawing.Size(170, 22);
			this.videosMenuItem.Text = "Videos";
			this.videosMenuItem.Click += new System.EventHandler(this.VideosMenuItemClick);
			// 
			// faqMenuItem
			// 
			this.faqMenuItem.Name = "faqMenuItem";
			this.faqMenuItem.Size = new System.Drawing.Size(170, 22);
			this.faqMenuItem.Text = "FAQ";
			this.faqMenuItem.Click += new System.EventHandler(this.FAQMenuItemClick);
			// 
			// toolStripSeparator6
			// 
			this.toolStripSeparator6.Name = "toolStripSeparator6";
			this.toolStripSeparator6.Size = new System.Drawing.Size(167, 6);
			// 
			// mainSupportMenuItem
			// 
			this.mainSupportMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.supportMenuItem,
            this.toolStripSeparator4,
            this.activatePrinterInstallMessage,
            this.restartPrinterService,
            this.toolStripSeparator5,
            this.openLogFolderMenuItem,
            this.toolStripSeparator8,
            this.supportToolsMenuItem});
			this.mainSupportMenuItem.Name = "mainSupportMenuItem";
			this.mainSupportMenuItem.Size = new System.Drawing.Size(170, 22);
			this.mainSupportMenuItem.Text = "MainSupportItem";
			// 
			// supportMenuItem
			// 
			this.supportMenuItem.Name = "supportMenuItem";
			this.supportMenuItem.Size = new System.Drawing.Size(262, 22);
			this.supportMenuItem.Text = "Support";
			this.supportMenuItem.Click += new System.EventHandler(this.SupportMenuItemClick);
			// 
			// toolStripSeparator4
			// 
			this.toolStripSeparator4.Name = "toolStripSeparator4";
			this.toolStripSeparator4.Size = new System.Drawing.Size(259, 6);
			// 
			// activatePrinterInstallMessage
			// 
			this.activatePrinterInstallMessage.Name = "activatePrinterInstallMessage";
			this.activatePrinterInstallMessage.Size = new System.Drawing.Size(262, 22);
			this.activatePrinterInstallMessage.Text = "ActivatePrinterInstallMessage";
			this.activatePrinterInstallMessage.Click += new System.EventHandler(this.ActivatePrinterInstallMessage);
			// 
			// restartPrinterService
			// 
			this.restartPrinterService.Name = "restartPrinterService";
			this.restartPrinterService.Size = new System.Drawing.Size(262, 22);
			this.restartPrinterService.Text = "RestartPrinterService";
			this.restartPrinterService.Click += new System.EventHandler(this.OnRestartPrinterService);
			// 
			// toolStripSeparator5
			// 
			this.toolStripSeparator5.Name = "toolStripSeparator5";
			this.toolStripSeparator5.Size = new System.Drawing.Size(259, 6);
			// 
			// openLogFolderMenuItem
			// 
			this.openLogFolderMenuItem.Name = "openLogFolderMenuItem";
			this.openLogFolderMenuItem.Size = new System.Drawing.Size(262, 22);
			this.openLogFolderMenuItem.Text = "Supportinformationsordner öffnen";
			this.openLogFolderMenuItem.Click += new System.EventHandler(this.SupportToolStripMenuItemClick);
			// 
			// toolStripSeparator8
			// 
			this.toolStripSeparator8.Name = "toolStripSeparator8";
			this.toolStripSeparator8.Size = new System.Drawing.Size(259, 6);
			// 
			// supportToolsMenuItem
			// 
			this.supportToolsMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.repairToolMenuItem,
            this.devModeMenuItem});
			this.supportToolsMenuItem.Name = "supportToolsMenuItem";
			this.supportToolsMenuItem.Size = new System.Drawing.Size(262, 22);
			this.supportToolsMenuItem.Text = "Werkzeuge";
			// 
			// repairToolMenuItem
			// 
			this.repairToolMenuItem.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			this.repairToolMenuItem.Name = "repairToolMenuItem";
			this.repairToolMenuItem.Size = new System.Drawing.Size(141, 22);
			this.repairToolMenuItem.Text = "RepairMode";
			this.repairToolMenuItem.Click += new System.EventHandler(this.RepairModeMenuItemClick);
			// 
			// devModeMenuItem
			// 
			this.devModeMenuItem.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			this.devModeMenuItem.Name = "devModeMenuItem";
			this.devModeMenuItem.Size = new System.Drawing.Size(141, 22);
			this.devModeMenuItem.Text = "DevMode";
			this.devModeMenuItem.Click += new System.EventHandler(this.DevModeMenuItemClick);
			// 
			// notifyIcon
			// 
			this.notifyIcon.BalloonTipIcon = System.Windows.Forms.ToolTipIcon.Info;
			this.notifyIcon.BalloonTipTitle = "torvivia";
			this.notifyIcon.ContextMenuStrip = this.notifyIconCtxMenu;
			this.notifyIcon.Text = "torvivia";
			this.notifyIcon.Visible = true;
			this.notifyIcon.BalloonTipClicked += new System.EventHandler(this.NotifyIconBalloonTipClicked);
			this.notifyIcon.BalloonTipClosed += new System.EventHandler(this.NotifyIconBalloonTipClosed);
			this.notifyIcon.DoubleClick += new System.EventHandler(this.NotifyIconDoubleClick);
			// 
			// notifyIconCtxMenu
			// 
			this.notifyIconCtxMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.openTrayMenuItem,
            this.toolStripSeparator2,
            this.onlineTrayMenuItem,
            this.busyTrayMenuItem,
            this.logOffTrayMenuItem});
			this.notifyIconCtxMenu.Name = "notifyIconCtxMenu";
			this.notifyIconCtxMenu.Size = new System.Drawing.Size(112, 98);
			// 
			// openTrayMenuItem
			// 
			this.openTrayMenuItem.Name = "openTrayMenuItem";
			this.openTrayMenuItem.Size = new System.Drawing.Size(111, 22);
			this.openTrayMenuItem.Text = "Open";
			this.openTrayMenuItem.Click += new System.EventHandler(this.NotifyIconDoubleClick);
			// 
			// toolStripSeparator2
			// 
			this.toolStripSeparator2.Name = "toolStripSeparator2";
			this.toolStripSeparator2.Size = new System.Drawing.Size(108, 6);
			// 
			// onlineTrayMenuItem
			// 
			this.onlineTrayMenuItem.Enabled = false;
			this.onlineTrayMenuItem.Name = "onlineTrayMenuItem";
			this.onlineTrayMenuItem.Size = new System.Drawing.Size(111, 22);
			this.onlineTrayMenuItem.Text = "Online";
			this.onlineTrayMenuItem.Click += new System.EventHandler(this.UserOnlineMenuItemClick);
			// 
			// busyTrayMenuItem
			// 
			this.busyTrayMenuItem.Name = "busyTrayMenuItem";
			this.busyTrayMenuItem.Size = new System.Drawing.Size(111, 22);
			this.busyTrayMenuItem.Text = "Busy";
			this.busyTrayMenuItem.Click += new System.EventHandler(this.UserBusyMenuItemClick);
			// 
			// logOffTrayMenuItem
			// 
			this.logOffTrayMenuItem.Name = "logOffTrayMenuItem";
			this.logOffTrayMenuItem.Size = new System.Drawing.Size(111, 22);
			this.logOffTrayMenuItem.Text = "LogOff";
			this.logOffTrayMenuItem.Click += new System.EventHandler(this.UserLogoffMenuItemClick);
			// 
			// leftSplitter
			// 
			this.leftSplitter.BackColor = System.Drawing.Color.Gainsboro;
			this.leftSplitter.Location = new System.Drawing.Point(262, 55);
			this.leftSplitter.MinExtra = 456;
			this.leftSplitter.MinSize = 262;
			this.leftSplitter.Name = "leftSplitter";
			this.leftSplitter.Size = new System.Drawing.Size(3, 584);
			this.leftSplitter.TabIndex = 4;
			this.leftSplitter.TabStop = false;
			// 
			// rightSplitter
			// 
			this.rightSplitter.BackColor = System.Drawing.Color.Gainsboro;
			this.rightSplitter.Dock = System.Windows.Forms.DockStyle.Right;
			this.rightSplitter.Location = new System.Drawing.Point(721, 55);
			this.rightSplitter.MinExtra = 456;
			this.rightSplitter.MinSize = 290;
			this.rightSplitter.Name = "rightSplitter";
			this.rightSplitter.Size = new System.Drawing.Size(3, 584);
			this.rightSplitter.TabIndex = 7;
			this.rightSplitter.TabStop = false;
			// 
			// bottomPanel
			// 
			this.bottomPanel.AutoSize = true;
			this.bottomPanel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
			this.bottomPanel.ColumnCount = 3;
			this.bottomPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.bottomPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.bottomPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.bottomPanel.Controls.Add(this.syncStatePictureBox, 0, 1);
			this.bottomPanel.Controls.Add(this.syncStateLabel, 1, 1);
			this.bottomPanel.Controls.Add(this.premiumLinkLabel, 0, 0);
			this.bottomPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.bottomPanel.Location = new System.Drawing.Point(0, 639);
			this.bottomPanel.Name = "bottomPanel";
			this.bottomPanel.RowCount = 2;
			this.bottomPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.bottomPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.bottomPanel.Size = new System.Drawing.Size(1014, 56);
			this.bottomPanel.TabIndex = 9;
			// 
			// syncStatePictureBox
			// 
			this.syncStatePictureBox.Location = new System.Drawing.Point(2, 38);
			this.syncStatePictureBox.Margin = new System.Windows.Forms.Padding(2);
			this.syncStatePictureBox.Name = "syncStatePictureBox";
			this.syncStatePictureBox.Size = new System.Drawing.Size(16, 16);
			this.syncStatePictureBox.TabIndex = 0;
			this.syncStatePictureBox.TabStop = false;
			// 
			// syncStateLabel
			// 
			this.syncStateLabel.Location = new System.Drawing.Point(23, 39);
			this.syncStateLabel.Margin = new System.Windows.Forms.Padding(3);
			this.syncStateLabel.Name = "syncStateLabel";
			this.syncStateLabel.Size = new System.Drawing.Size(0, 13);
			this.syncStateLabel.TabIndex = 1;
			// 
			// premiumLinkLabel
			// 
			this.premiumLinkLabel.ActiveLinkColor = System.Drawing.Color.DarkOrange;
			this.premiumLinkLabel.AutoSize = false;
			this.premiumLinkLabel.BackColor = System.Drawing.Color.Orange;
			this.bottomPanel.SetColumnSpan(this.premiumLinkLabel, 3);
			this.premiumLinkLabel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.premiumLinkLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.premiumLinkLabel.LinkColor = System.Drawing.Color.White;
			this.premiumLinkLabel.Location = new System.Drawing.Point(1, 1);
			this.premiumLinkLabel.Margin = new System.Windows.Forms.Padding(1);
			this.premiumLinkLabel.Name = "premiumLinkLabel";
			this.premiumLinkLabel.Padding = new System.Windows.Forms.Padding(5);
			this.premiumLinkLabel.Size = new System.Drawing.Size(1012, 34);
			this.premiumLinkLabel.TabIndex = 2;
			this.premiumLinkLabel.Text = "torviviaPremiumLink";
			this.premiumLinkLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.premiumLinkLabel.Visible = false;
			// 
			// middlePanel
			// 
			this.middlePanel.BackColor = System.Drawing.Color.Gainsboro;
			this.middlePanel.BackgroundImage = Torvivia.WindowsClient.DefaultCommonImage.TorviviaBackground;
			this.middlePanel.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
			this.middlePanel.Controls.Add(this.dashboard);
			this.middlePanel.Controls.Add(this.groupControlPanel);
			this.middlePanel.Controls.Add(this.mainContentControl);
			this.middlePanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.middlePanel.Location = new System.Drawing.Point(265, 55);
			this.middlePanel.Name = "middlePanel";
			this.middlePanel.Size = new System.Drawing.Size(456, 584);
			this.middlePanel.TabIndex = 10;
			// 
			// dashboard
			// 
			this.dashboard.Dock = System.Windows.Forms.DockStyle.Fill;
			this.dashboard.Location = new System.Drawing.Point(0, 0);
			this.dashboard.MinimumSize = new System.Drawing.Size(456, 200);
			this.dashboard.Name = "dashboard";
			this.dashboard.Size = new System.Drawing.Size(456, 584);
			this.dashboard.TabIndex = 0;
			// 
			// groupControlPanel
			// 
			this.groupControlPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.groupControlPanel.Location = new System.Drawing.Point(0, 0);
			this.groupControlPanel.Name = "groupControlPanel";
			this.groupControlPanel.Size = new System.Drawing.Size(456, 584);
			this.groupControlPanel.TabIndex = 1;
			// 
			// mainContentControl
			// 
			this.mainContentControl.Dock = System.Windows.Forms.DockStyle.Fill;
			this.mainContentControl.Location = new System.Drawing.Point(0, 0);
			this.mainContentControl.Name = "mainContentControl";
			this.mainContentControl.SearchInfoVisible = false;
			this.mainContentControl.Size = new System.Drawing.Size(456, 584);
			this.mainContentControl.TabIndex = 2;
			this.mainContentControl.CloseClicked += new System.EventHandler(this.MainContentControlCloseClicked);
			// 
			// toolStripMenuItem1
			// 
			this.toolStripMenuItem1.Name = "toolStripMenuItem1";
			this.toolStripMenuItem1.Size = new System.Drawing.Size(32, 19);
			// 
			// MainForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.ClientSize = new System.Drawing.Size(1024, 730);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.KeyPreview = true;
			this.MinimumSize = new System.Drawing.Size(1024, 550);
			this.Name = "MainForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "frmMain";
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MainFormFormClosing);
			this.Load += new System.EventHandler(this.MainFormLoad);
			this.LocationChanged += new System.EventHandler(this.MainFormLocationChanged);
			this.SizeChanged += new System.EventHandler(this.MainFormSizeChanged);
			this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.MainFormHelpRequested);
			this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.MainFormKeyDown);
			this.Resize += new System.EventHandler(this.MainFormResize);
			this.Controls.SetChildIndex(this.controlsPanel, 0);
			this.controlsPanel.ResumeLayout(false);
			this.controlsPanel.PerformLayout();
			this.leftPanel.ResumeLayout(false);
			this.groupsPanel.ResumeLayout(false);
			this.contactsPanel.ResumeLayout(false);
			this.messagesPanel.ResumeLayout(false);
			this.messagesPanel.PerformLayout();
			this.tasksPanel.ResumeLayout(false);
			this.leftButtonsPanel.ResumeLayout(false);
			this.leftButtonsPanel.PerformLayout();
			this.leftPanelButtons.ResumeLayout(false);
			this.leftPanelButtons.PerformLayout();
			this.rightPanel.ResumeLayout(false);
			this.headerPanel.ResumeLayout(false);
			this.headerPanel.PerformLayout();
			this.topMenu.ResumeLayout(false);
			this.topMenu.PerformLayout();
			this.notifyIconCtxMenu.ResumeLayout(false);
			this.bottomPanel.ResumeLayout(false);
			this.bottomPanel.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.syncStatePictureBox)).EndInit();
			this.middlePanel.ResumeLayout(false);
			this.ResumeLayout(false);

		}

		#endregion
	}
}
