namespace Torvivia.WindowsClient
{
    partial class ToolboxControl
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Component Designer generated code
        private void InitializeComponent()
        {
            System.Windows.Forms.Panel bottomDiffPanel;
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.Panel itemPanel;
            System.Windows.Forms.TableLayoutPanel itemTablePanel;
            System.Windows.Forms.TableLayoutPanel usersOptionPanel;
            System.Windows.Forms.TableLayoutPanel magnetsOptionPanel;
            System.Windows.Forms.TableLayoutPanel inputSupportSettings;
            System.Windows.Forms.TreeNode treeNode1 = new System.Windows.Forms.TreeNode("Gäste");
            System.Windows.Forms.TreeNode treeNode2 = new System.Windows.Forms.TreeNode("Bearbeiter");
            System.Windows.Forms.TreeNode treeNode3 = new System.Windows.Forms.TreeNode("Designer");
            System.Windows.Forms.TreeNode treeNode4 = new System.Windows.Forms.TreeNode("Administratoren");
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle7 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle8 = new System.Windows.Forms.DataGridViewCellStyle();

            this.usersBlackOrWhiteListLabel = new LanbeVo.FlexLabel();
            this.usersBlackOrWhiteListComboBox = new ZALVITRO.FormsUtilities.Controls.ComboBoxEx();
            this.magnetsBlackOrWhiteListLabel = new LanbeVo.FlexLabel();
            this.magnetsBlackOrWhiteListComboBox = new ZALVITRO.FormsUtilities.Controls.ComboBoxEx();
            this.inputSupportTypeLabel = new LanbeVo.FlexLabel();
            this.connectionStringLabel = new LanbeVo.FlexLabel();
            this.inputSupportComboBox = new ZALVITRO.FormsUtilities.Controls.ComboBoxEx();
            this.connectionStringTextBox = new ZALVITRO.FormsUtilities.Controls.CommentedTextBox();
            this.itemImage = new System.Windows.Forms.PictureBox();
            this.itemLabel = new LanbeVo.SolidLabel();
            this.favButton = new LanbeVo.TransparentButton();
            this.viewMenuButton = new LanbeVo.TransparentButton();
            this.tabMagnetfield = new System.Windows.Forms.TabPage();
            this.magnetTabPanel = new LanbeVo.ChildDisposingPanel();
            this.tabSeeAlso = new System.Windows.Forms.TabPage();
            this.seeAlsoTreeView = new System.Windows.Forms.TreeView();
            this.groupMemberContextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.removeGroupMemberToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tabsPanel = new System.Windows.Forms.Panel();
            this.toolboxTabs = new System.Windows.Forms.TabControl();
            this.tabProps = new System.Windows.Forms.TabPage();
            this.lvProps = new ZALVITRO.FormsUtilities.Controls.ListViewEx();
            this.clmCaption = new System.Windows.Forms.ColumnHeader();
            this.clmContent = new System.Windows.Forms.ColumnHeader();
            this.tabMessages = new System.Windows.Forms.TabPage();
            this.mainMessageGroupControl = new MainMessageGroupControl(this.components);
            this.tabMember = new System.Windows.Forms.TabPage();
            this.tvMember = new System.Windows.Forms.TreeView();
            this.tabVersions = new System.Windows.Forms.TabPage();
            this.versionsDataGridView = new System.Windows.Forms.DataGridView();
            this.YearColumn = new ZALVITRO.FormsUtilities.DataGridViewSpannedTextBoxColumn();
            this.MonthColumn = new ZALVITRO.FormsUtilities.DataGridViewSpannedTextBoxColumn();
            this.DayColumn = new ZALVITRO.FormsUtilities.DataGridViewSpannedTextBoxColumn();
            this.FileVersionColumn = new ZALVITRO.FormsUtilities.DataGridViewSpannedTextBoxColumn();
            this.VersionInfoColumn = new ZALVITRO.FormsUtilities.DataGridViewSpannedTextBoxColumn();
            this.tabReferences = new System.Windows.Forms.TabPage();
            this.tabSearchResult = new System.Windows.Forms.TabPage();
            this.searchResultsTable = new System.Windows.Forms.TableLayoutPanel();
            this.tabStampFields = new System.Windows.Forms.TabPage();
            this.fieldsTabPanel = new System.Windows.Forms.Panel();
            this.tabMagnets = new System.Windows.Forms.TabPage();
            this.magnetsTreeView = new ZALVITRO.FormsUtilities.Controls.TreeViewEx();
            this.tabUsers = new System.Windows.Forms.TabPage();
            this.usersDataGridView = new System.Windows.Forms.DataGridView();
            this.CheckBoxColumn = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.ImageColumn = new System.Windows.Forms.DataGridViewImageColumn();
            this.NameColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.tabSearch = new System.Windows.Forms.TabPage();
            this.tabStampDesign = new System.Windows.Forms.TabPage();
            this.visualStampDesigner = new Torvivia.WindowsClient.VisualStampDesigner();
            this.tabUserEmailSettings = new System.Windows.Forms.TabPage();
            this.userEmailListView = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.tabEmailAddresses = new System.Windows.Forms.TabPage();
            this.groupEmailGroup = new Torvivia.WindowsClient.GroupEmailGroup();
            this.tabClickFinderSettings = new System.Windows.Forms.TabPage();
            this.ClickFinderFieldsDataGrid = new System.Windows.Forms.DataGridView();
            this.autoMagFieldsImageCol = new System.Windows.Forms.DataGridViewImageColumn();
            this.autoMagFieldsNameCol = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.autoMagFieldsCheckBoxCol = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.tabActions = new System.Windows.Forms.TabPage();
            this.lvActions = new System.Windows.Forms.ListView();
            this.tabFieldImportDefinition = new System.Windows.Forms.TabPage();
            this.tblFieldImportDef = new System.Windows.Forms.TableLayoutPanel();
            this.tabInputSupport = new System.Windows.Forms.TabPage();
            this.inputSupportDataGrid = new System.Windows.Forms.DataGridView();
            this.versionTrackBar = new ZALVITRO.FormsUtilities.Controls.TrackBarEx();
            this.visibilityStatusLabel = new LanbeVo.FlexLabel();
            this.visibilityStatusPanel = new System.Windows.Forms.Panel();
            this.visibilityStatusImage = new System.Windows.Forms.PictureBox();
            this.statusLabel = new LanbeVo.FlexLabel();
            this.statusPanel = new System.Windows.Forms.Panel();
            this.statusImage = new System.Windows.Forms.PictureBox();
            this.versionLabel = new LanbeVo.FlexLabel();
            this.versionPanel = new System.Windows.Forms.Panel();
            this.versionImage = new System.Windows.Forms.PictureBox();
            this.viewContextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.embeddedViewMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.dockedViewMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.standAloneViewMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.viewMenuSeparator = new System.Windows.Forms.ToolStripSeparator();
            this.filePreviewMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.previewPanel = new LanbeVo.ChildDisposingPanel();
            this.splitter = new System.Windows.Forms.Splitter();
            this.toolboxMenu = new ZALVITRO.FormsUtilities.Controls.ToolStripEx();
            this.checkOutStatusPanel = new System.Windows.Forms.Panel();
            this.checkOutStatusLabel = new LanbeVo.TorviviaLinkLabel();
            this.checkOutStatusImage = new System.Windows.Forms.PictureBox();
            this.versionTrackBarToolTip = new System.Windows.Forms.ToolTip(this.components);
            this.diffPanel = new System.Windows.Forms.Panel();
            this.innerDiffPanel = new System.Windows.Forms.Panel();
            this.diffTrackBar = new ZALVITRO.FormsUtilities.Controls.TrackBarEx();
            this.diffVersionInfoPanel = new System.Windows.Forms.TableLayoutPanel();
            this.diffVersionInfo1Label = new LanbeVo.SolidLabel();
            this.diffVersionInfo2Label = new LanbeVo.SolidLabel();
            this.diffLeftPictureBox = new System.Windows.Forms.PictureBox();
            this.diffRightPictureBox = new System.Windows.Forms.PictureBox();
            this.diffAndPreviewPanel = new System.Windows.Forms.Panel();
            this.visualStampPositioningPanel = new System.Windows.Forms.Panel();
            this.visualStampPositionInfoLabel = new LanbeVo.FlexLabel();
            this.visualStampPositioningControl = new ZALVITRO.FormsUtilities.Controls.GridPositionControl();
            this.dataGridViewTextBoxColumnEx1 = new ZALVITRO.FormsUtilities.DataGridViewSpannedTextBoxColumn();
            this.dataGridViewTextBoxColumnEx2 = new ZALVITRO.FormsUtilities.DataGridViewSpannedTextBoxColumn();
            this.dataGridViewTextBoxColumnEx3 = new ZALVITRO.FormsUtilities.DataGridViewSpannedTextBoxColumn();
            this.dataGridViewTextBoxColumnEx4 = new ZALVITRO.FormsUtilities.DataGridViewSpannedTextBoxColumn();
            this.dataGridViewTextBoxColumnEx5 = new ZALVITRO.FormsUtilities.DataGridViewSpannedTextBoxColumn();
            this.magnetsComboBoxToolTip = new System.Windows.Forms.ToolTip(this.components);
            this.usersComboBoxToolTip = new System.Windows.Forms.ToolTip(this.components);
            this.seeAlsoContextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.archivePanel = new System.Windows.Forms.Panel();
            this.archiveLabel = new LanbeVo.FlexLabel();
            this.archiveImage = new System.Windows.Forms.PictureBox();
            this.linkedContents = new System.Windows.Forms.TableLayoutPanel();
            this.linkedContentPanel = new System.Windows.Forms.Panel();
            this.linkedContentImage = new System.Windows.Forms.PictureBox();
            this.errorPanel = new System.Windows.Forms.Panel();
            this.errorLabel = new LanbeVo.FlexLabel();
            this.errorImage = new System.Windows.Forms.PictureBox();
            this.propertiesContextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.propertiesContextSearchExact = new System.Windows.Forms.ToolStripMenuItem();
            this.propertiesContextSearch = new System.Windows.Forms.ToolStripMenuItem();
            this.searchQueriesContextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.deleteSearchQueryMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.inheritedBranchColumnsPanel = new System.Windows.Forms.Panel();
            this.inheritedBranchColumnsLabel = new LanbeVo.TorviviaLinkLabel();
            this.inheritedBranchColumnsImage = new System.Windows.Forms.PictureBox();
            bottomDiffPanel = new System.Windows.Forms.Panel();
            usersOptionPanel = new System.Windows.Forms.TableLayoutPanel();
            magnetsOptionPanel = new System.Windows.Forms.TableLayoutPanel();
            inputSupportSettings = new System.Windows.Forms.TableLayoutPanel();
            itemPanel = new System.Windows.Forms.Panel();
            itemTablePanel = new System.Windows.Forms.TableLayoutPanel();
            usersOptionPanel.SuspendLayout();
            magnetsOptionPanel.SuspendLayout();
            inputSupportSettings.SuspendLayout();
            itemPanel.SuspendLayout();
            itemTablePanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.itemImage)).BeginInit();
            this.tabMagnetfield.SuspendLayout();
            this.tabSeeAlso.SuspendLayout();
            this.groupMemberContextMenuStrip.SuspendLayout();
            this.tabsPanel.SuspendLayout();
            this.toolboxTabs.SuspendLayout();
            this.tabProps.SuspendLayout();
            this.tabMessages.SuspendLayout();
            this.tabMember.SuspendLayout();
            this.tabVersions.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.versionsDataGridView)).BeginInit();
            this.tabSearchResult.SuspendLayout();
            this.tabStampFields.SuspendLayout();
            this.tabMagnets.SuspendLayout();
            this.tabUsers.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.usersDataGridView)).BeginInit();
            this.tabStampDesign.SuspendLayout();
            this.tabUserEmailSettings.SuspendLayout();
            this.tabEmailAddresses.SuspendLayout();
            this.tabClickFinderSettings.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ClickFinderFieldsDataGrid)).BeginInit();
            this.tabActions.SuspendLayout();
            this.tabFieldImportDefinition.SuspendLayout();
            this.tabInputSupport.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.inputSupportDataGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.versionTrackBar)).BeginInit();
            this.visibilityStatusPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.visibilityStatusImage)).BeginInit();
            this.statusPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.statusImage)).BeginInit();
            this.versionPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.versionImage)).BeginInit();
            this.viewContextMenuStrip.SuspendLayout();
            this.checkOutStatusPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.checkOutStatusImage)).BeginInit();
            this.diffPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.diffTrackBar)).BeginInit();
            this.diffVersionInfoPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.diffLeftPictureBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.diffRightPictureBox)).BeginInit();
            this.diffAndPreviewPanel.SuspendLayout();
            this.visualStampPositioningPanel.SuspendLayout();
            this.archivePanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.archiveImage)).BeginInit();
            this.linkedContentPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.linkedContentImage)).BeginInit();
            this.errorPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorImage)).BeginInit();
            this.propertiesContextMenuStrip.SuspendLayout();
            this.searchQueriesContextMenuStrip.SuspendLayout();
            this.inheritedBranchColumnsPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.inheritedBranchColumnsImage)).BeginInit();
            this.SuspendLayout();
            // 
            // bottomDiffPanel
            // 
            bottomDiffPanel.BackColor = System.Drawing.Color.LightGray;
            bottomDiffPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            bottomDiffPanel.Location = new System.Drawing.Point(0, 215);
            bottomDiffPanel.Name = "bottomDiffPanel";
            bottomDiffPanel.Size = new System.Drawing.Size(414, 5);
            bottomDiffPanel.TabIndex = 4;
            // 
            // usersOptionPanel
            // 
            usersOptionPanel.AutoSize = true;
            usersOptionPanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            usersOptionPanel.ColumnCount = 2;
            usersOptionPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            usersOptionPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            usersOptionPanel.Controls.Add(this.usersBlackOrWhiteListLabel, 0, 0);
            usersOptionPanel.Controls.Add(this.usersBlackOrWhiteListComboBox, 1, 0);
            usersOptionPanel.Dock = System.Windows.Forms.DockStyle.Top;
            usersOptionPanel.Location = new System.Drawing.Point(0, 0);
            usersOptionPanel.Name = "usersOptionPanel";
            usersOptionPanel.RowCount = 1;
            usersOptionPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            usersOptionPanel.Size = new System.Drawing.Size(406, 31);
            usersOptionPanel.TabIndex = 0;
            // 
            // usersBlackOrWhiteListLabel
            // 
            this.usersBlackOrWhiteListLabel.Location = new System.Drawing.Point(5, 8);
            this.usersBlackOrWhiteListLabel.Margin = new System.Windows.Forms.Padding(5, 8, 5, 5);
            this.usersBlackOrWhiteListLabel.Name = "usersBlackOrWhiteListLabel";
            this.usersBlackOrWhiteListLabel.Size = new System.Drawing.Size(84, 13);
            this.usersBlackOrWhiteListLabel.TabIndex = 0;
            this.usersBlackOrWhiteListLabel.Text = "Verhaltensweise";
            // 
            // usersBlackOrWhiteListComboBox
            // 
            this.usersBlackOrWhiteListComboBox.Dock = System.Windows.Forms.DockStyle.Top;
            this.usersBlackOrWhiteListComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.usersBlackOrWhiteListComboBox.FormattingEnabled = true;
            this.usersBlackOrWhiteListComboBox.Location = new System.Drawing.Point(97, 5);
            this.usersBlackOrWhiteListComboBox.Margin = new System.Windows.Forms.Padding(3, 5, 5, 5);
            this.usersBlackOrWhiteListComboBox.Name = "usersBlackOrWhiteListComboBox";
            this.usersBlackOrWhiteListComboBox.Size = new System.Drawing.Size(304, 21);
            this.usersBlackOrWhiteListComboBox.TabIndex = 1;
            this.usersBlackOrWhiteListComboBox.SelectedIndexChanged += new System.EventHandler(this.UsersBlackOrWhiteListComboBoxSelectedIndexChanged);
            // 
            // magnetsOptionPanel
            // 
            magnetsOptionPanel.AutoSize = true;
            magnetsOptionPanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            magnetsOptionPanel.ColumnCount = 2;
            magnetsOptionPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            magnetsOptionPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            magnetsOptionPanel.Controls.Add(this.magnetsBlackOrWhiteListLabel, 0, 0);
            magnetsOptionPanel.Controls.Add(this.magnetsBlackOrWhiteListComboBox, 1, 0);
            magnetsOptionPanel.Dock = System.Windows.Forms.DockStyle.Top;
            magnetsOptionPanel.Location = new System.Drawing.Point(0, 0);
            magnetsOptionPanel.Name = "magnetsOptionPanel";
            magnetsOptionPanel.RowCount = 1;
            magnetsOptionPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            magnetsOptionPanel.Size = new System.Drawing.Size(406, 31);
            magnetsOptionPanel.TabIndex = 0;
            // 
            // magnetsBlackOrWhiteListLabel
            // 
            this.magnetsBlackOrWhiteListLabel.Location = new System.Drawing.Point(5, 8);
            this.magnetsBlackOrWhiteListLabel.Margin = new System.Windows.Forms.Padding(5, 8, 5, 5);
            this.magnetsBlackOrWhiteListLabel.Name = "magnetsBlackOrWhiteListLabel";
            this.magnetsBlackOrWhiteListLabel.Size = new System.Drawing.Size(84, 13);
            this.magnetsBlackOrWhiteListLabel.TabIndex = 0;
            this.magnetsBlackOrWhiteListLabel.Text = "Verhaltensweise";
            // 
            // magnetsBlackOrWhiteListComboBox
            // 
            this.magnetsBlackOrWhiteListComboBox.Dock = System.Windows.Forms.DockStyle.Top;
            this.magnetsBlackOrWhiteListComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.magnetsBlackOrWhiteListComboBox.FormattingEnabled = true;
            this.magnetsBlackOrWhiteListComboBox.Location = new System.Drawing.Point(97, 5);
            this.magnetsBlackOrWhiteListComboBox.Margin = new System.Windows.Forms.Padding(3, 5, 5, 5);
            this.magnetsBlackOrWhiteListComboBox.Name = "magnetsBlackOrWhiteListComboBox";
            this.magnetsBlackOrWhiteListComboBox.Size = new System.Drawing.Size(304, 21);
            this.magnetsBlackOrWhiteListComboBox.TabIndex = 1;
            this.magnetsBlackOrWhiteListComboBox.SelectedIndexChanged += new System.EventHandler(this.MagnetsBlackOrWhiteListComboBoxSelectedIndexChanged);
            // 
            // inputSupportSettings
            // 
            inputSupportSettings.AutoSize = true;
            inputSupportSettings.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            inputSupportSettings.ColumnCount = 2;
            inputSupportSettings.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            inputSupportSettings.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            inputSupportSettings.Controls.Add(this.inputSupportTypeLabel, 0, 0);
            inputSupportSettings.Controls.Add(this.connectionStringLabel, 0, 1);
            inputSupportSettings.Controls.Add(this.inputSupportComboBox, 1, 0);
            inputSupportSettings.Controls.Add(this.connectionStringTextBox, 1, 1);
            inputSupportSettings.Dock = System.Windows.Forms.DockStyle.Top;
            inputSupportSettings.Location = new System.Drawing.Point(3, 3);
            inputSupportSettings.Name = "inputSupportSettings";
            inputSupportSettings.RowCount = 2;
            inputSupportSettings.RowStyles.Add(new System.Windows.Forms.RowStyle());
            inputSupportSettings.RowStyles.Add(new System.Windows.Forms.RowStyle());
            inputSupportSettings.Size = new System.Drawing.Size(400, 53);
            inputSupportSettings.TabIndex = 0;
            // 
            // inputSupportTypeLabel
            // 
            this.inputSupportTypeLabel.Location = new System.Drawing.Point(5, 8);
            this.inputSupportTypeLabel.Margin = new System.Windows.Forms.Padding(5, 8, 5, 5);
            this.inputSupportTypeLabel.Name = "inputSupportTypeLabel";
            this.inputSupportTypeLabel.Size = new System.Drawing.Size(95, 13);
            this.inputSupportTypeLabel.TabIndex = 0;
            this.inputSupportTypeLabel.Text = "Unterstützungstyp:";
            // 
            // connectionStringLabel
            // 
            this.connectionStringLabel.Location = new System.Drawing.Point(5, 35);
            this.connectionStringLabel.Margin = new System.Windows.Forms.Padding(5, 8, 5, 5);
            this.connectionStringLabel.Name = "connectionStringLabel";
            this.connectionStringLabel.Size = new System.Drawing.Size(91, 13);
            this.connectionStringLabel.TabIndex = 1;
            this.connectionStringLabel.Text = "ConnectionString:";
            this.connectionStringLabel.Visible = false;
            // 
            // inputSupportComboBox
            // 
            this.inputSupportComboBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.inputSupportComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.inputSupportComboBox.FormattingEnabled = true;
            this.inputSupportComboBox.Location = new System.Drawing.Point(108, 3);
            this.inputSupportComboBox.Name = "inputSupportComboBox";
            this.inputSupportComboBox.Size = new System.Drawing.Size(289, 21);
            this.inputSupportComboBox.TabIndex = 2;
            this.inputSupportComboBox.SelectedIndexChanged += new System.EventHandler(this.InputSupportComboBoxSelectedIndexChanged);
            // 
            // connectionStringTextBox
            // 
            this.connectionStringTextBox.CommentText = "Datenbank Verbindungsinformation";
            this.connectionStringTextBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.connectionStringTextBox.Location = new System.Drawing.Point(108, 30);
            this.connectionStringTextBox.Name = "connectionStringTextBox";
            this.connectionStringTextBox.Size = new System.Drawing.Size(289, 20);
            this.connectionStringTextBox.TabIndex = 3;
            this.connectionStringTextBox.Text = "Verbindungsinformation der Datenbank";
            this.connectionStringTextBox.Visible = false;
            // 
            // itemPanel
            // 
            itemPanel.BackColor = System.Drawing.Color.White;
            itemPanel.Controls.Add(itemTablePanel);
            itemPanel.Dock = System.Windows.Forms.DockStyle.Top;
            itemPanel.Location = new System.Drawing.Point(0, 0);
            itemPanel.Name = "itemPanel";
            itemPanel.Size = new System.Drawing.Size(414, 54);
            itemPanel.TabIndex = 13;
            // 
            // itemTablePanel
            // 
            itemTablePanel.ColumnCount = 4;
            itemTablePanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            itemTablePanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            itemTablePanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            itemTablePanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            itemTablePanel.Controls.Add(this.itemImage, 0, 0);
            itemTablePanel.Controls.Add(this.itemLabel, 1, 0);
            itemTablePanel.Controls.Add(this.favButton, 2, 0);
            itemTablePanel.Controls.Add(this.viewMenuButton, 3, 0);
            itemTablePanel.Dock = System.Windows.Forms.DockStyle.Fill;
            itemTablePanel.Location = new System.Drawing.Point(0, 0);
            itemTablePanel.Name = "itemTablePanel";
            itemTablePanel.RowCount = 1;
            itemTablePanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            itemTablePanel.Size = new System.Drawing.Size(414, 54);
            itemTablePanel.TabIndex = 4;
            // 
            // itemImage
            // 
            this.itemImage.Location = new System.Drawing.Point(12, 11);
            this.itemImage.Margin = new System.Windows.Forms.Padding(12, 11, 0, 0);
            this.itemImage.Name = "itemImage";
            this.itemImage.Size = new System.Drawing.Size(32, 32);
            this.itemImage.TabIndex = 1;
            this.itemImage.TabStop = false;
            // 
            // itemLabel
            // 
            this.itemLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.itemLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.itemLabel.Location = new System.Drawing.Point(46, 15);
            this.itemLabel.Margin = new System.Windows.Forms.Padding(2, 15, 9, 0);
            this.itemLabel.Name = "itemLabel";
            this.itemLabel.Size = new System.Drawing.Size(307, 25);
            this.itemLabel.TabIndex = 0;
            this.itemLabel.Text = "(Noch kein Inhalt gewählt)";
            // 
            // favButton
            // 
            this.favButton.FocusedBackColor = System.Drawing.Color.Transparent;
            this.favButton.Image = global::Torvivia.WindowsClient.DefaultImage16.GreyFavorite;
            this.favButton.Location = new System.Drawing.Point(362, 16);
            this.favButton.Margin = new System.Windows.Forms.Padding(0, 16, 4, 0);
            this.favButton.Name = "favButton";
            this.favButton.TabIndex = 2;
            this.favButton.UseVisualStyleBackColor = true;
            this.favButton.Visible = false;
            this.favButton.Click += new System.EventHandler(this.FavButtonClick);
            // 
            // viewMenuButton
            // 
            this.viewMenuButton.FocusedBackColor = System.Drawing.Color.Transparent;
            this.viewMenuButton.Image = global::Torvivia.WindowsClient.DefaultImage16.WindowsViewSettings;
            this.viewMenuButton.Location = new System.Drawing.Point(388, 16);
            this.viewMenuButton.Margin = new System.Windows.Forms.Padding(0, 16, 4, 0);
            this.viewMenuButton.Name = "viewMenuButton";
            this.viewMenuButton.TabIndex = 2;
            this.viewMenuButton.Click += new System.EventHandler(this.ViewMenuButtonClick);
            // 
            // tabMagnetfield
            // 
            this.tabMagnetfield.Controls.Add(this.magnetTabPanel);
            this.tabMagnetfield.Location = new System.Drawing.Point(4, 92);
            this.tabMagnetfield.Name = "tabMagnetfield";
            this.tabMagnetfield.Size = new System.Drawing.Size(406, 149);
            this.tabMagnetfield.TabIndex = 4;
            this.tabMagnetfield.Text = "Regeln";
            this.tabMagnetfield.UseVisualStyleBackColor = true;
            // 
            // magnetTabPanel
            // 
            this.magnetTabPanel.AutoScroll = true;
            this.magnetTabPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.magnetTabPanel.Location = new System.Drawing.Point(0, 0);
            this.magnetTabPanel.Name = "magnetTabPanel";
            this.magnetTabPanel.Size = new System.Drawing.Size(406, 149);
            this.magnetTabPanel.TabIndex = 0;
            this.magnetTabPanel.Resize += new System.EventHandler(this.MagnetTabPanelResize);
            // 
            // tabSeeAlso
            // 
            this.tabSeeAlso.AutoScroll = true;
            this.tabSeeAlso.Controls.Add(this.seeAlsoTreeView);
            this.tabSeeAlso.Location = new System.Drawing.Point(4, 92);
            this.tabSeeAlso.Name = "tabSeeAlso";
            this.tabSeeAlso.Padding = new System.Windows.Forms.Padding(3);
            this.tabSeeAlso.Size = new System.Drawing.Size(406, 149);
            this.tabSeeAlso.TabIndex = 6;
            this.tabSeeAlso.Text = "Siehe auch";
            this.tabSeeAlso.UseVisualStyleBackColor = true;
            // 
            // seeAlsoTreeView
            // 
            this.seeAlsoTreeView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.seeAlsoTreeView.HideSelection = false;
            this.seeAlsoTreeView.Indent = 20;
            this.seeAlsoTreeView.ItemHeight = 20;
            this.seeAlsoTreeView.Location = new System.Drawing.Point(3, 3);
            this.seeAlsoTreeView.Margin = new System.Windows.Forms.Padding(0);
            this.seeAlsoTreeView.Name = "seeAlsoTreeView";
            this.seeAlsoTreeView.ShowRootLines = false;
            this.seeAlsoTreeView.Size = new System.Drawing.Size(400, 143);
            this.seeAlsoTreeView.TabIndex = 0;
            this.seeAlsoTreeView.NodeMouseDoubleClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.SeeAlsoTreeViewNodeMouseDoubleClick);
            this.seeAlsoTreeView.KeyUp += new System.Windows.Forms.KeyEventHandler(this.SeeAlsoTreeViewKeyUp);
            this.seeAlsoTreeView.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.SeeAlsoTreeViewMouseDoubleClick);
            this.seeAlsoTreeView.MouseUp += new System.Windows.Forms.MouseEventHandler(this.SeeAlsoTreeViewMouseUp);
            // 
            // groupMemberContextMenuStrip
            // 
            this.groupMemberContextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.removeGroupMemberToolStripMenuItem});
            this.groupMemberContextMenuStrip.Name = "memberContextMenuStrip";
            this.groupMemberContextMenuStrip.Size = new System.Drawing.Size(126, 26);
            // 
            // removeGroupMemberToolStripMenuItem
            // 
            this.removeGroupMemberToolStripMenuItem.Name = "removeGroupMemberToolStripMenuItem";
            this.removeGroupMemberToolStripMenuItem.Size = new System.Drawing.Size(125, 22);
            this.removeGroupMemberToolStripMenuItem.Text = "Entfernen";
            this.removeGroupMemberToolStripMenuItem.Click += new System.EventHandler(this.RemoveGroupMemberToolStripMenuItemClick);
            // 
            // tabsPanel
            // 
            this.tabsPanel.Controls.Add(this.toolboxTabs);
            this.tabsPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabsPanel.Location = new System.Drawing.Point(0, 510);
            this.tabsPanel.Name = "tabsPanel";
            this.tabsPanel.Padding = new System.Windows.Forms.Padding(0, 2, 0, 0);
            this.tabsPanel.Size = new System.Drawing.Size(414, 247);
            this.tabsPanel.TabIndex = 18;
            // 
            // toolboxTabs
            // 
            this.toolboxTabs.Controls.Add(this.tabProps);
            this.toolboxTabs.Controls.Add(this.tabMessages);
            this.toolboxTabs.Controls.Add(this.tabMember);
            this.toolboxTabs.Controls.Add(this.tabVersions);
            this.toolboxTabs.Controls.Add(this.tabMagnetfield);
            this.toolboxTabs.Controls.Add(this.tabSeeAlso);
            this.toolboxTabs.Controls.Add(this.tabReferences);
            this.toolboxTabs.Controls.Add(this.tabSearchResult);
            this.toolboxTabs.Controls.Add(this.tabStampFields);
            this.toolboxTabs.Controls.Add(this.tabMagnets);
            this.toolboxTabs.Controls.Add(this.tabUsers);
            this.toolboxTabs.Controls.Add(this.tabSearch);
            this.toolboxTabs.Controls.Add(this.tabStampDesign);
            this.toolboxTabs.Controls.Add(this.tabUserEmailSettings);
            this.toolboxTabs.Controls.Add(this.tabEmailAddresses);
            this.toolboxTabs.Controls.Add(this.tabClickFinderSettings);
            this.toolboxTabs.Controls.Add(this.tabActions);
            this.toolboxTabs.Controls.Add(this.tabFieldImportDefinition);
            this.toolboxTabs.Controls.Add(this.tabInputSupport);
            this.toolboxTabs.Dock = System.Windows.Forms.DockStyle.Fill;
            this.toolboxTabs.Location = new System.Drawing.Point(0, 2);
            this.toolboxTabs.Multiline = true;
            this.toolboxTabs.Name = "toolboxTabs";
            this.toolboxTabs.Padding = new System.Drawing.Point(5, 5);
            this.toolboxTabs.SelectedIndex = 0;
            this.toolboxTabs.Size = new System.Drawing.Size(414, 245);
            this.toolboxTabs.SizeMode = System.Windows.Forms.TabSizeMode.FillToRight;
            this.toolboxTabs.TabIndex = 9;
            this.toolboxTabs.SelectedIndexChanged += new System.EventHandler(this.ToolboxTabsSelectedIndexChanged);
            // 
            // tabProps
            // 
            this.tabProps.AutoScroll = true;
            this.tabProps.Controls.Add(this.lvProps);
            this.tabProps.Location = new System.Drawing.Point(4, 92);
            this.tabProps.Name = "tabProps";
            this.tabProps.Padding = new System.Windows.Forms.Padding(3);
            this.tabProps.Size = new System.Drawing.Size(406, 149);
            this.tabProps.TabIndex = 0;
            this.tabProps.Text = "Eigenschaften";
            this.tabProps.UseVisualStyleBackColor = true;
            // 
            // lvProps
            // 
            this.lvProps.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.lvProps.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.clmCaption,
            this.clmContent});
            this.lvProps.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lvProps.FullRowSelect = true;
            this.lvProps.GridLines = true;
            this.lvProps.HideSelection = false;
            this.lvProps.Location = new System.Drawing.Point(3, 3);
            this.lvProps.MultiSelect = false;
            this.lvProps.Name = "lvProps";
            this.lvProps.Size = new System.Drawing.Size(400, 143);
            this.lvProps.TabIndex = 0;
            this.lvProps.UseCompatibleStateImageBehavior = false;
            this.lvProps.View = System.Windows.Forms.View.Details;
            this.lvProps.SizeChanged += new System.EventHandler(this.LvPropsSizeChanged);
            this.lvProps.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.LvPropsKeyPress);
            this.lvProps.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.LvPropsMouseDoubleClick);
            this.lvProps.MouseUp += new System.Windows.Forms.MouseEventHandler(this.LvPropsMouseUp);
            // 
            // clmCaption
            // 
            this.clmCaption.Text = "Eigenschaft";
            this.clmCaption.Width = 126;
            // 
            // clmContent
            // 
            this.clmContent.Text = "Wert";
            this.clmContent.Width = 254;
            // 
            // tabMessages
            // 
            this.tabMessages.AutoScroll = true;
            this.tabMessages.Controls.Add(this.mainMessageGroupControl);
            this.tabMessages.Location = new System.Drawing.Point(4, 92);
            this.tabMessages.Name = "tabMessages";
            this.tabMessages.Padding = new System.Windows.Forms.Padding(3);
            this.tabMessages.Size = new System.Drawing.Size(406, 149);
            this.tabMessages.TabIndex = 1;
            this.tabMessages.Text = "Mitteilungen";
            this.tabMessages.UseVisualStyleBackColor = true;
            // 
            // mainMessageGroupControl
            // 
            this.mainMessageGroupControl.AutoSize = true;
            this.mainMessageGroupControl.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.mainMessageGroupControl.BackColor = System.Drawing.Color.Black;
            this.mainMessageGroupControl.Dock = System.Windows.Forms.DockStyle.Top;
            this.mainMessageGroupControl.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.mainMessageGroupControl.Location = new System.Drawing.Point(3, 3);
            this.mainMessageGroupControl.Margin = new System.Windows.Forms.Padding(0);
            this.mainMessageGroupControl.MinimumSize = new System.Drawing.Size(282, 68);
            this.mainMessageGroupControl.Name = "mainMessageGroupControl";
            this.mainMessageGroupControl.Padding = new System.Windows.Forms.Padding(2);
            this.mainMessageGroupControl.Size = new System.Drawing.Size(400, 68);
            this.mainMessageGroupControl.TabIndex = 0;
            // 
            // tabMember
            // 
            this.tabMember.Controls.Add(this.tvMember);
            this.tabMember.Location = new System.Drawing.Point(4, 92);
            this.tabMember.Name = "tabMember";
            this.tabMember.Padding = new System.Windows.Forms.Padding(3);
            this.tabMember.Size = new System.Drawing.Size(406, 149);
            this.tabMember.TabIndex = 2;
            this.tabMember.Text = "Mitglieder";
            this.tabMember.UseVisualStyleBackColor = true;
            // 
            // tvMember
            // 
            this.tvMember.AllowDrop = true;
            this.tvMember.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tvMember.HideSelection = false;
            this.tvMember.HotTracking = true;
            this.tvMember.Indent = 20;
            this.tvMember.ItemHeight = 20;
            this.tvMember.Location = new System.Drawing.Point(3, 3);
            this.tvMember.Name = "tvMember";
            treeNode1.ImageKey = "read";
            treeNode1.Name = "mbRead";
            treeNode1.SelectedImageKey = "read";
            treeNode1.Tag = Torvivia.WindowsClient.TorviviaServiceReference.Role.Guest;
            treeNode1.Text = "Gäste";
            treeNode2.ImageKey = "write";
            treeNode2.Name = "mbWrite";
            treeNode2.SelectedImageKey = "write";
            treeNode2.Tag = Torvivia.WindowsClient.TorviviaServiceReference.Role.Editor;
            treeNode2.Text = "Bearbeiter";
            treeNode3.ImageKey = "design";
            treeNode3.Name = "mbDesign";
            treeNode3.SelectedImageKey = "design";
            treeNode3.Tag = Torvivia.WindowsClient.TorviviaServiceReference.Role.Designer;
            treeNode3.Text = "Designer";
            treeNode4.ImageKey = "admin";
            treeNode4.Name = "mbAdmin";
            treeNode4.SelectedImageKey = "admin";
            treeNode4.Tag = Torvivia.WindowsClient.TorviviaServiceReference.Role.Admin;
            treeNode4.Text = "Administratoren";
            this.tvMember.Nodes.AddRange(new System.Windows.Forms.TreeNode[] {
            treeNode1,
            treeNode2,
            treeNode3,
            treeNode4});
            this.tvMember.ShowRootLines = false;
            this.tvMember.Size = new System.Drawing.Size(400, 143);
            this.tvMember.TabIndex = 0;
            this.tvMember.ItemDrag += new System.Windows.Forms.ItemDragEventHandler(this.TvMemberItemDrag);
            this.tvMember.DragDrop += new System.Windows.Forms.DragEventHandler(this.TvMemberDragDrop);
            this.tvMember.DragEnter += new System.Windows.Forms.DragEventHandler(this.TvMemberDragEnterAndOver);
            this.tvMember.DragOver += new System.Windows.Forms.DragEventHandler(this.TvMemberDragEnterAndOver);
            this.tvMember.DoubleClick += new System.EventHandler(this.TvMemberDoubleClick);
            this.tvMember.MouseUp += new System.Windows.Forms.MouseEventHandler(this.TvMemberMouseUp);
            // 
            // tabVersions
            // 
            this.tabVersions.Controls.Add(this.versionsDataGridView);
            this.tabVersions.Location = new System.Drawing.Point(4, 92);
            this.tabVersions.Name = "tabVersions";
            this.tabVersions.Size = new System.Drawing.Size(406, 149);
            this.tabVersions.TabIndex = 3;
            this.tabVersions.Text = "Versionen";
            this.tabVersions.UseVisualStyleBackColor = true;
            // 
            // versionsDataGridView
            // 
            this.versionsDataGridView.AllowUserToAddRows = false;
            this.versionsDataGridView.AllowUserToDeleteRows = false;
            this.versionsDataGridView.AllowUserToResizeRows = false;
            this.versionsDataGridView.BackgroundColor = System.Drawing.Color.White;
            this.versionsDataGridView.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.versionsDataGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.versionsDataGridView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.YearColumn,
            this.MonthColumn,
            this.DayColumn,
            this.FileVersionColumn,
            this.VersionInfoColumn});
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.TopLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.Color.White;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.versionsDataGridView.DefaultCellStyle = dataGridViewCellStyle1;
            this.versionsDataGridView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.versionsDataGridView.Location = new System.Drawing.Point(0, 0);
            this.versionsDataGridView.Name = "versionsDataGridView";
            this.versionsDataGridView.RowHeadersVisible = false;
            this.versionsDataGridView.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            this.versionsDataGridView.Size = new System.Drawing.Size(406, 149);
            this.versionsDataGridView.TabIndex = 0;
            this.versionsDataGridView.SelectionChanged += new System.EventHandler(this.VersionsDataGridViewSelectionChanged);
            this.versionsDataGridView.KeyUp += new System.Windows.Forms.KeyEventHandler(this.VersionsDataGridViewKeyUp);
            this.versionsDataGridView.MouseClick += new System.Windows.Forms.MouseEventHandler(this.VersionsDataGridViewMouseClick);
            // 
            // YearColumn
            // 
            this.YearColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.YearColumn.HeaderText = "Year";
            this.YearColumn.Name = "YearColumn";
            this.YearColumn.ReadOnly = true;
            this.YearColumn.Width = 35;
            // 
            // MonthColumn
            // 
            this.MonthColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.MonthColumn.HeaderText = "Month";
            this.MonthColumn.Name = "MonthColumn";
            this.MonthColumn.ReadOnly = true;
            this.MonthColumn.Width = 43;
            // 
            // DayColumn
            // 
            this.DayColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.TopRight;
            this.DayColumn.DefaultCellStyle = dataGridViewCellStyle2;
            this.DayColumn.HeaderText = "Day";
            this.DayColumn.Name = "DayColumn";
            this.DayColumn.ReadOnly = true;
            this.DayColumn.Width = 32;
            // 
            // FileVersionColumn
            // 
            this.FileVersionColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.TopRight;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FileVersionColumn.DefaultCellStyle = dataGridViewCellStyle3;
            this.FileVersionColumn.HeaderText = "Version";
            this.FileVersionColumn.Name = "FileVersionColumn";
            this.FileVersionColumn.ReadOnly = true;
            this.FileVersionColumn.Width = 48;
            // 
            // VersionInfoColumn
            // 
            this.VersionInfoColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewCellStyle4.SelectionBackColor = System.Drawing.Color.Gray;
            dataGridViewCellStyle4.SelectionForeColor = System.Drawing.Color.White;
            this.VersionInfoColumn.DefaultCellStyle = dataGridViewCellStyle4;
            this.VersionInfoColumn.HeaderText = "Time & Author";
            this.VersionInfoColumn.Name = "VersionInfoColumn";
            this.VersionInfoColumn.ReadOnly = true;
            // 
            // tabReferences
            // 
            this.tabReferences.AutoScroll = true;
            this.tabReferences.Location = new System.Drawing.Point(4, 92);
            this.tabReferences.Name = "tabReferences";
            this.tabReferences.Padding = new System.Windows.Forms.Padding(3);
            this.tabReferences.Size = new System.Drawing.Size(406, 149);
            this.tabReferences.TabIndex = 18;
            this.tabReferences.Text = "Siehe auch";
            this.tabReferences.UseVisualStyleBackColor = true;
            // 
            // tabSearchResult
            // 
            this.tabSearchResult.AutoScroll = true;
            this.tabSearchResult.Controls.Add(this.searchResultsTable);
            this.tabSearchResult.Location = new System.Drawing.Point(4, 92);
            this.tabSearchResult.Name = "tabSearchResult";
            this.tabSearchResult.Size = new System.Drawing.Size(406, 149);
            this.tabSearchResult.TabIndex = 7;
            this.tabSearchResult.Text = "Fundstellen";
            this.tabSearchResult.UseVisualStyleBackColor = true;
            // 
            // searchResultsTable
            // 
            this.searchResultsTable.AutoScroll = true;
            this.searchResultsTable.ColumnCount = 2;
            this.searchResultsTable.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.searchResultsTable.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.searchResultsTable.Dock = System.Windows.Forms.DockStyle.Fill;
            this.searchResultsTable.Location = new System.Drawing.Point(0, 0);
            this.searchResultsTable.Name = "searchResultsTable";
            this.searchResultsTable.RowCount = 1;
            this.searchResultsTable.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.searchResultsTable.Size = new System.Drawing.Size(406, 149);
            this.searchResultsTable.TabIndex = 0;
            // 
            // tabStampFields
            // 
            this.tabStampFields.Controls.Add(this.fieldsTabPanel);
            this.tabStampFields.Location = new System.Drawing.Point(4, 92);
            this.tabStampFields.Name = "tabStampFields";
            this.tabStampFields.Size = new System.Drawing.Size(406, 149);
            this.tabStampFields.TabIndex = 8;
            this.tabStampFields.Text = "Felder";
            this.tabStampFields.UseVisualStyleBackColor = true;
            // 
            // fieldsTabPanel
            // 
            this.fieldsTabPanel.AutoScroll = true;
            this.fieldsTabPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.fieldsTabPanel.Location = new System.Drawing.Point(0, 0);
            this.fieldsTabPanel.Name = "fieldsTabPanel";
            this.fieldsTabPanel.Size = new System.Drawing.Size(406, 149);
            this.fieldsTabPanel.TabIndex = 0;
            this.fieldsTabPanel.Resize += new System.EventHandler(this.FieldsTabPanelResize);
            // 
            // tabMagnets
            // 
            this.tabMagnets.Controls.Add(this.magnetsTreeView);
            this.tabMagnets.Controls.Add(magnetsOptionPanel);
            this.tabMagnets.Location = new System.Drawing.Point(4, 92);
            this.tabMagnets.Name = "tabMagnets";
            this.tabMagnets.Size = new System.Drawing.Size(406, 149);
            this.tabMagnets.TabIndex = 9;
            this.tabMagnets.Text = "Magnete";
            this.tabMagnets.UseVisualStyleBackColor = true;
            // 
            // magnetsTreeView
            // 
            this.magnetsTreeView.CheckBoxes = true;
            this.magnetsTreeView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.magnetsTreeView.Location = new System.Drawing.Point(0, 31);
            this.magnetsTreeView.Name = "magnetsTreeView";
            this.magnetsTreeView.Size = new System.Drawing.Size(406, 118);
            this.magnetsTreeView.TabIndex = 1;
            this.magnetsTreeView.BeforeCheck += new System.Windows.Forms.TreeViewCancelEventHandler(this.MagnetsTreeViewBeforeCheck);
            // 
            // tabUsers
            // 
            this.tabUsers.Controls.Add(this.usersDataGridView);
            this.tabUsers.Controls.Add(usersOptionPanel);
            this.tabUsers.Location = new System.Drawing.Point(4, 92);
            this.tabUsers.Name = "tabUsers";
            this.tabUsers.Size = new System.Drawing.Size(406, 149);
            this.tabUsers.TabIndex = 10;
            this.tabUsers.Text = "Mitglieder";
            this.tabUsers.UseVisualStyleBackColor = true;
            // 
            // usersDataGridView
            // 
            this.usersDataGridView.AllowUserToAddRows = false;
            this.usersDataGridView.AllowUserToDeleteRows = false;
            this.usersDataGridView.AllowUserToResizeColumns = false;
            this.usersDataGridView.AllowUserToResizeRows = false;
            this.usersDataGridView.BackgroundColor = System.Drawing.Color.White;
            this.usersDataGridView.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.usersDataGridView.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            this.usersDataGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.usersDataGridView.ColumnHeadersVisible = false;
            this.usersDataGridView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.CheckBoxColumn,
            this.ImageColumn,
            this.NameColumn});
            this.usersDataGridView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.usersDataGridView.Location = new System.Drawing.Point(0, 31);
            this.usersDataGridView.MultiSelect = false;
            this.usersDataGridView.Name = "usersDataGridView";
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle5.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240))))); ;
            dataGridViewCellStyle5.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle5.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle5.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240))))); ;
            dataGridViewCellStyle5.SelectionForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle5.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.usersDataGridView.RowHeadersDefaultCellStyle = dataGridViewCellStyle5;
            this.usersDataGridView.RowHeadersVisible = false;
            dataGridViewCellStyle6.SelectionBackColor = System.Drawing.Color.Transparent;
            dataGridViewCellStyle6.SelectionForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(67)))), ((int)(((byte)(78)))), ((int)(((byte)(84)))));
            this.usersDataGridView.RowsDefaultCellStyle = dataGridViewCellStyle6;
            this.usersDataGridView.Size = new System.Drawing.Size(406, 118);
            this.usersDataGridView.TabIndex = 1;
            // 
            // CheckBoxColumn
            // 
            this.CheckBoxColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.CheckBoxColumn.FalseValue = false;
            this.CheckBoxColumn.HeaderText = "";
            this.CheckBoxColumn.Name = "CheckBoxColumn";
            this.CheckBoxColumn.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.CheckBoxColumn.TrueValue = true;
            this.CheckBoxColumn.Width = 5;
            // 
            // ImageColumn
            // 
            this.ImageColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.ImageColumn.HeaderText = "";
            this.ImageColumn.Name = "ImageColumn";
            this.ImageColumn.ReadOnly = true;
            this.ImageColumn.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.ImageColumn.Width = 5;
            // 
            // NameColumn
            // 
            this.NameColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.NameColumn.HeaderText = "";
            this.NameColumn.Name = "NameColumn";
            this.NameColumn.ReadOnly = true;
            this.NameColumn.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            // 
            // tabSearch
            // 
            this.tabSearch.Location = new System.Drawing.Point(4, 92);
            this.tabSearch.Name = "tabSearch";
            this.tabSearch.Size = new System.Drawing.Size(406, 149);
            this.tabSearch.TabIndex = 10;
            this.tabSearch.Text = "Suchanfragen";
            this.tabSearch.UseVisualStyleBackColor = true;
            // 
            // tabStampDesign
            // 
            this.tabStampDesign.Controls.Add(this.visualStampDesigner);
            this.tabStampDesign.Location = new System.Drawing.Point(4, 92);
            this.tabStampDesign.Name = "tabStampDesign";
            this.tabStampDesign.Padding = new System.Windows.Forms.Padding(3);
            this.tabStampDesign.Size = new System.Drawing.Size(406, 149);
            this.tabStampDesign.TabIndex = 11;
            this.tabStampDesign.Text = "Stempeldesign";
            this.tabStampDesign.UseVisualStyleBackColor = true;
            // 
            // visualStampDesigner
            // 
            this.visualStampDesigner.BackColor = System.Drawing.Color.Transparent;
            this.visualStampDesigner.Dock = System.Windows.Forms.DockStyle.Fill;
            this.visualStampDesigner.Location = new System.Drawing.Point(3, 3);
            this.visualStampDesigner.Name = "visualStampDesigner";
            this.visualStampDesigner.Size = new System.Drawing.Size(400, 143);
            this.visualStampDesigner.TabIndex = 0;
            // 
            // tabUserEmailSettings
            // 
            this.tabUserEmailSettings.Controls.Add(this.userEmailListView);
            this.tabUserEmailSettings.Location = new System.Drawing.Point(4, 92);
            this.tabUserEmailSettings.Name = "tabUserEmailSettings";
            this.tabUserEmailSettings.Padding = new System.Windows.Forms.Padding(3);
            this.tabUserEmailSettings.Size = new System.Drawing.Size(406, 149);
            this.tabUserEmailSettings.TabIndex = 12;
            this.tabUserEmailSettings.Text = "E-Mail Einstellungen";
            this.tabUserEmailSettings.UseVisualStyleBackColor = true;
            // 
            // userEmailListView
            // 
            this.userEmailListView.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.userEmailListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader2});
            this.userEmailListView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.userEmailListView.FullRowSelect = true;
            this.userEmailListView.GridLines = true;
            this.userEmailListView.Location = new System.Drawing.Point(3, 3);
            this.userEmailListView.MultiSelect = false;
            this.userEmailListView.Name = "userEmailListView";
            this.userEmailListView.Size = new System.Drawing.Size(400, 143);
            this.userEmailListView.TabIndex = 1;
            this.userEmailListView.UseCompatibleStateImageBehavior = false;
            this.userEmailListView.View = System.Windows.Forms.View.Details;
            this.userEmailListView.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.UserEmailListViewMouseDoubleClick);
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "Eigenschaft";
            this.columnHeader1.Width = 126;
            // 
            // columnHeader2
            // 
            this.columnHeader2.Text = "Wert";
            this.columnHeader2.Width = 254;
            // 
            // tabEmailAddresses
            // 
            this.tabEmailAddresses.Controls.Add(this.groupEmailGroup);
            this.tabEmailAddresses.Location = new System.Drawing.Point(4, 92);
            this.tabEmailAddresses.Name = "tabEmailAddresses";
            this.tabEmailAddresses.Padding = new System.Windows.Forms.Padding(3);
            this.tabEmailAddresses.Size = new System.Drawing.Size(406, 149);
            this.tabEmailAddresses.TabIndex = 13;
            this.tabEmailAddresses.Text = "Autom. E-Mail Import";
            this.tabEmailAddresses.UseVisualStyleBackColor = true;
            // 
            // groupEmailGroup
            // 
            this.groupEmailGroup.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupEmailGroup.Location = new System.Drawing.Point(3, 3);
            this.groupEmailGroup.Name = "groupEmailGroup";
            this.groupEmailGroup.Size = new System.Drawing.Size(400, 143);
            this.groupEmailGroup.TabIndex = 0;
            // 
            // tabClickFinderSettings
            // 
            this.tabClickFinderSettings.Controls.Add(this.ClickFinderFieldsDataGrid);
            this.tabClickFinderSettings.Location = new System.Drawing.Point(4, 92);
            this.tabClickFinderSettings.Name = "tabClickFinderSettings";
            this.tabClickFinderSettings.Padding = new System.Windows.Forms.Padding(3);
            this.tabClickFinderSettings.Size = new System.Drawing.Size(406, 149);
            this.tabClickFinderSettings.TabIndex = 14;
            this.tabClickFinderSettings.Text = "Klick-Finder";
            this.tabClickFinderSettings.UseVisualStyleBackColor = true;
            // 
            // ClickFinderFieldsDataGrid
            // 
            this.ClickFinderFieldsDataGrid.AllowUserToAddRows = false;
            this.ClickFinderFieldsDataGrid.AllowUserToDeleteRows = false;
            this.ClickFinderFieldsDataGrid.AllowUserToResizeRows = false;
            this.ClickFinderFieldsDataGrid.BackgroundColor = System.Drawing.Color.White;
            this.ClickFinderFieldsDataGrid.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.ClickFinderFieldsDataGrid.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            this.ClickFinderFieldsDataGrid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.ClickFinderFieldsDataGrid.ColumnHeadersVisible = false;
            this.ClickFinderFieldsDataGrid.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.autoMagFieldsImageCol,
            this.autoMagFieldsNameCol,
            this.autoMagFieldsCheckBoxCol});
            this.ClickFinderFieldsDataGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ClickFinderFieldsDataGrid.Location = new System.Drawing.Point(3, 3);
            this.ClickFinderFieldsDataGrid.MultiSelect = false;
            this.ClickFinderFieldsDataGrid.Name = "ClickFinderFieldsDataGrid";
            this.ClickFinderFieldsDataGrid.RowHeadersVisible = false;
            this.ClickFinderFieldsDataGrid.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.ClickFinderFieldsDataGrid.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.ClickFinderFieldsDataGrid.Size = new System.Drawing.Size(400, 143);
            this.ClickFinderFieldsDataGrid.TabIndex = 0;
            this.ClickFinderFieldsDataGrid.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.AutoMagFieldsDataGridCellValueChanged);
            this.ClickFinderFieldsDataGrid.CurrentCellDirtyStateChanged += new System.EventHandler(this.AutoMagFieldsDataGridCurrentCellDirtyStateChanged);
            // 
            // autoMagFieldsImageCol
            // 
            this.autoMagFieldsImageCol.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.autoMagFieldsImageCol.Frozen = true;
            this.autoMagFieldsImageCol.HeaderText = "";
            this.autoMagFieldsImageCol.MinimumWidth = 16;
            this.autoMagFieldsImageCol.Name = "autoMagFieldsImageCol";
            this.autoMagFieldsImageCol.ReadOnly = true;
            this.autoMagFieldsImageCol.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.autoMagFieldsImageCol.Width = 16;
            // 
            // autoMagFieldsNameCol
            // 
            this.autoMagFieldsNameCol.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.autoMagFieldsNameCol.HeaderText = "";
            this.autoMagFieldsNameCol.MinimumWidth = 50;
            this.autoMagFieldsNameCol.Name = "autoMagFieldsNameCol";
            this.autoMagFieldsNameCol.ReadOnly = true;
            // 
            // autoMagFieldsCheckBoxCol
            // 
            this.autoMagFieldsCheckBoxCol.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.autoMagFieldsCheckBoxCol.HeaderText = "";
            this.autoMagFieldsCheckBoxCol.MinimumWidth = 16;
            this.autoMagFieldsCheckBoxCol.Name = "autoMagFieldsCheckBoxCol";
            this.autoMagFieldsCheckBoxCol.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.autoMagFieldsCheckBoxCol.Width = 16;
            // 
            // tabActions
            // 
            this.tabActions.Controls.Add(this.lvActions);
            this.tabActions.Location = new System.Drawing.Point(4, 92);
            this.tabActions.Name = "tabActions";
            this.tabActions.Padding = new System.Windows.Forms.Padding(3);
            this.tabActions.Size = new System.Drawing.Size(406, 149);
            this.tabActions.TabIndex = 15;
            this.tabActions.Text = "Aktionen";
            this.tabActions.UseVisualStyleBackColor = true;
            // 
            // lvActions
            // 
            this.lvActions.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lvActions.Location = new System.Drawing.Point(3, 3);
            this.lvActions.Name = "lvActions";
            this.lvActions.Size = new System.Drawing.Size(400, 143);
            this.lvActions.TabIndex = 0;
            this.lvActions.UseCompatibleStateImageBehavior = false;
            this.lvActions.View = System.Windows.Forms.View.List;
            // 
            // tabFieldImportDefinition
            // 
            this.tabFieldImportDefinition.BackColor = System.Drawing.Color.Transparent;
            this.tabFieldImportDefinition.Controls.Add(this.tblFieldImportDef);
            this.tabFieldImportDefinition.Location = new System.Drawing.Point(4, 92);
            this.tabFieldImportDefinition.Name = "tabFieldImportDefinition";
            this.tabFieldImportDefinition.Padding = new System.Windows.Forms.Padding(3);
            this.tabFieldImportDefinition.Size = new System.Drawing.Size(406, 149);
            this.tabFieldImportDefinition.TabIndex = 16;
            this.tabFieldImportDefinition.Text = "Werteimport";
            // 
            // tblFieldImportDef
            // 
            this.tblFieldImportDef.BackColor = System.Drawing.SystemColors.Window;
            this.tblFieldImportDef.ColumnCount = 1;
            this.tblFieldImportDef.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tblFieldImportDef.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tblFieldImportDef.Location = new System.Drawing.Point(3, 3);
            this.tblFieldImportDef.Name = "tblFieldImportDef";
            this.tblFieldImportDef.RowCount = 1;
            this.tblFieldImportDef.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tblFieldImportDef.Size = new System.Drawing.Size(400, 143);
            this.tblFieldImportDef.TabIndex = 0;
            // 
            // tabInputSupport
            // 
            this.tabInputSupport.Controls.Add(this.inputSupportDataGrid);
            this.tabInputSupport.Controls.Add(inputSupportSettings);
            this.tabInputSupport.Location = new System.Drawing.Point(4, 92);
            this.tabInputSupport.Name = "tabInputSupport";
            this.tabInputSupport.Padding = new System.Windows.Forms.Padding(3);
            this.tabInputSupport.Size = new System.Drawing.Size(406, 149);
            this.tabInputSupport.TabIndex = 17;
            this.tabInputSupport.Text = "Eingabeunterstützung";
            this.tabInputSupport.UseVisualStyleBackColor = true;
            // 
            // inputSupportDataGrid
            // 
            this.inputSupportDataGrid.AllowUserToAddRows = false;
            this.inputSupportDataGrid.AllowUserToDeleteRows = false;
            this.inputSupportDataGrid.AllowUserToResizeColumns = false;
            this.inputSupportDataGrid.AllowUserToResizeRows = false;
            this.inputSupportDataGrid.BackgroundColor = System.Drawing.Color.White;
            this.inputSupportDataGrid.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.inputSupportDataGrid.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            this.inputSupportDataGrid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewCellStyle7.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle7.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle7.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle7.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle7.SelectionBackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle7.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle7.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.inputSupportDataGrid.DefaultCellStyle = dataGridViewCellStyle7;
            this.inputSupportDataGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.inputSupportDataGrid.Location = new System.Drawing.Point(3, 56);
            this.inputSupportDataGrid.MultiSelect = false;
            this.inputSupportDataGrid.Name = "inputSupportDataGrid";
            this.inputSupportDataGrid.RowHeadersVisible = false;
            this.inputSupportDataGrid.Size = new System.Drawing.Size(400, 90);
            this.inputSupportDataGrid.TabIndex = 1;
            this.inputSupportDataGrid.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.InputSupportDataGridCellContentClick);
            // 
            // versionTrackBar
            // 
            this.versionTrackBar.BackColor = System.Drawing.Color.LightGray;
            this.versionTrackBar.Dock = System.Windows.Forms.DockStyle.Left;
            this.versionTrackBar.Location = new System.Drawing.Point(0, 22);
            this.versionTrackBar.Name = "versionTrackBar";
            this.versionTrackBar.Orientation = System.Windows.Forms.Orientation.Vertical;
            this.versionTrackBar.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.versionTrackBar.Size = new System.Drawing.Size(45, 193);
            this.versionTrackBar.TabIndex = 0;
            this.versionTrackBar.ScrollEnd += new System.EventHandler(this.TrackBarScrollEnd);
            this.versionTrackBar.Scroll += new System.EventHandler(this.VersionTrackBarScroll);
            // 
            // visibilityStatusLabel
            // 
            this.visibilityStatusLabel.ForeColor = System.Drawing.Color.White;
            this.visibilityStatusLabel.Location = new System.Drawing.Point(34, 5);
            this.visibilityStatusLabel.Name = "visibilityStatusLabel";
            this.visibilityStatusLabel.Size = new System.Drawing.Size(49, 13);
            this.visibilityStatusLabel.TabIndex = 1;
            this.visibilityStatusLabel.Text = "Gelöscht";
            // 
            // visibilityStatusPanel
            // 
            this.visibilityStatusPanel.BackColor = System.Drawing.Color.Firebrick;
            this.visibilityStatusPanel.Controls.Add(this.visibilityStatusLabel);
            this.visibilityStatusPanel.Controls.Add(this.visibilityStatusImage);
            this.visibilityStatusPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.visibilityStatusPanel.Location = new System.Drawing.Point(0, 100);
            this.visibilityStatusPanel.Name = "visibilityStatusPanel";
            this.visibilityStatusPanel.Size = new System.Drawing.Size(414, 23);
            this.visibilityStatusPanel.TabIndex = 17;
            // 
            // visibilityStatusImage
            // 
            this.visibilityStatusImage.Image = global::Torvivia.WindowsClient.DefaultImage16.Trash;
            this.visibilityStatusImage.Location = new System.Drawing.Point(12, 4);
            this.visibilityStatusImage.Name = "visibilityStatusImage";
            this.visibilityStatusImage.Size = new System.Drawing.Size(16, 16);
            this.visibilityStatusImage.TabIndex = 0;
            this.visibilityStatusImage.TabStop = false;
            // 
            // statusLabel
            // 
            this.statusLabel.ForeColor = System.Drawing.Color.White;
            this.statusLabel.Location = new System.Drawing.Point(34, 5);
            this.statusLabel.Name = "statusLabel";
            this.statusLabel.Size = new System.Drawing.Size(181, 13);
            this.statusLabel.TabIndex = 1;
            this.statusLabel.Text = "Dieser Inhalt wird derzeit analysiert ...";
            // 
            // statusPanel
            // 
            this.statusPanel.BackColor = System.Drawing.Color.DarkOrange;
            this.statusPanel.Controls.Add(this.statusLabel);
            this.statusPanel.Controls.Add(this.statusImage);
            this.statusPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.statusPanel.Location = new System.Drawing.Point(0, 77);
            this.statusPanel.Name = "statusPanel";
            this.statusPanel.Size = new System.Drawing.Size(414, 23);
            this.statusPanel.TabIndex = 15;
            // 
            // statusImage
            // 
            this.statusImage.Image = global::Torvivia.WindowsClient.DefaultImage16.Process;
            this.statusImage.Location = new System.Drawing.Point(12, 4);
            this.statusImage.Name = "statusImage";
            this.statusImage.Size = new System.Drawing.Size(16, 16);
            this.statusImage.TabIndex = 0;
            this.statusImage.TabStop = false;
            // 
            // versionLabel
            // 
            this.versionLabel.ForeColor = System.Drawing.Color.White;
            this.versionLabel.Location = new System.Drawing.Point(34, 5);
            this.versionLabel.Name = "versionLabel";
            this.versionLabel.Size = new System.Drawing.Size(219, 13);
            this.versionLabel.TabIndex = 1;
            this.versionLabel.Text = "Version 1 vom 12.03.2010 von Erika Beispiel";
            // 
            // versionPanel
            // 
            this.versionPanel.BackColor = System.Drawing.Color.YellowGreen;
            this.versionPanel.Controls.Add(this.versionLabel);
            this.versionPanel.Controls.Add(this.versionImage);
            this.versionPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.versionPanel.Location = new System.Drawing.Point(0, 54);
            this.versionPanel.Name = "versionPanel";
            this.versionPanel.Size = new System.Drawing.Size(414, 23);
            this.versionPanel.TabIndex = 14;
            // 
            // versionImage
            // 
            this.versionImage.Image = global::Torvivia.WindowsClient.DefaultImage16.History;
            this.versionImage.Location = new System.Drawing.Point(12, 4);
            this.versionImage.Name = "versionImage";
            this.versionImage.Size = new System.Drawing.Size(16, 16);
            this.versionImage.TabIndex = 0;
            this.versionImage.TabStop = false;
            // 
            // viewContextMenuStrip
            // 
            this.viewContextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.embeddedViewMenuItem,
            this.dockedViewMenuItem,
            this.standAloneViewMenuItem,
            this.viewMenuSeparator,
            this.filePreviewMenuItem});
            this.viewContextMenuStrip.Name = "viewContextMenuStrip";
            this.viewContextMenuStrip.ShowCheckMargin = true;
            this.viewContextMenuStrip.Size = new System.Drawing.Size(161, 98);
            this.viewContextMenuStrip.Opened += new System.EventHandler(this.ViewContextMenuStripOpened);
            // 
            // embeddedViewMenuItem
            // 
            this.embeddedViewMenuItem.Enabled = false;
            this.embeddedViewMenuItem.Image = global::Torvivia.WindowsClient.DefaultImage16.Embedded;
            this.embeddedViewMenuItem.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.embeddedViewMenuItem.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.embeddedViewMenuItem.Name = "embeddedViewMenuItem";
            this.embeddedViewMenuItem.Size = new System.Drawing.Size(160, 22);
            this.embeddedViewMenuItem.Text = "Embedded";
            // 
            // dockedViewMenuItem
            // 
            this.dockedViewMenuItem.Image = global::Torvivia.WindowsClient.DefaultImage16.Dock;
            this.dockedViewMenuItem.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.dockedViewMenuItem.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.dockedViewMenuItem.Name = "dockedViewMenuItem";
            this.dockedViewMenuItem.Size = new System.Drawing.Size(160, 22);
            this.dockedViewMenuItem.Text = "Docked";
            // 
            // standAloneViewMenuItem
            // 
            this.standAloneViewMenuItem.Image = global::Torvivia.WindowsClient.DefaultImage16.Undock;
            this.standAloneViewMenuItem.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.standAloneViewMenuItem.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.standAloneViewMenuItem.Name = "standAloneViewMenuItem";
            this.standAloneViewMenuItem.Size = new System.Drawing.Size(160, 22);
            this.standAloneViewMenuItem.Text = "Stand-alone";
            // 
            // viewMenuSeparator
            // 
            this.viewMenuSeparator.Name = "viewMenuSeparator";
            this.viewMenuSeparator.Size = new System.Drawing.Size(157, 6);
            // 
            // filePreviewMenuItem
            // 
            this.filePreviewMenuItem.Checked = true;
            this.filePreviewMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
            this.filePreviewMenuItem.Image = global::Torvivia.WindowsClient.DefaultImage16.Preview;
            this.filePreviewMenuItem.Name = "filePreviewMenuItem";
            this.filePreviewMenuItem.Size = new System.Drawing.Size(160, 22);
            this.filePreviewMenuItem.Text = "File Preview";
            this.filePreviewMenuItem.Click += new System.EventHandler(this.FilePreviewMenuItemClick);
            // 
            // previewPanel
            // 
            this.previewPanel.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.previewPanel.Location = new System.Drawing.Point(0, 0);
            this.previewPanel.Name = "previewPanel";
            this.previewPanel.Size = new System.Drawing.Size(414, 220);
            this.previewPanel.TabIndex = 19;
            this.previewPanel.Visible = false;
            this.previewPanel.SizeChanged += new System.EventHandler(this.PreviewPanelSizeChanged);
            // 
            // splitter
            // 
            this.splitter.BackColor = System.Drawing.Color.White;
            this.splitter.Dock = System.Windows.Forms.DockStyle.Top;
            this.splitter.Location = new System.Drawing.Point(0, 510);
            this.splitter.MinExtra = 130;
            this.splitter.MinSize = 40;
            this.splitter.Name = "splitter";
            this.splitter.Size = new System.Drawing.Size(414, 2);
            this.splitter.TabIndex = 0;
            this.splitter.TabStop = false;
            this.splitter.Visible = false;
            // 
            // toolboxMenu
            // 
            this.toolboxMenu.ClickThrough = true;
            this.toolboxMenu.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolboxMenu.HideWhiteLine = true;
            this.toolboxMenu.ImageScalingSize = new System.Drawing.Size(32, 32);
            this.toolboxMenu.Location = new System.Drawing.Point(0, 238);
            this.toolboxMenu.MinimumSize = new System.Drawing.Size(0, 52);
            this.toolboxMenu.Name = "toolboxMenu";
            this.toolboxMenu.Size = new System.Drawing.Size(414, 52);
            this.toolboxMenu.TabIndex = 16;
            // 
            // checkOutStatusPanel
            // 
            this.checkOutStatusPanel.BackColor = System.Drawing.Color.Gainsboro;
            this.checkOutStatusPanel.Controls.Add(this.checkOutStatusLabel);
            this.checkOutStatusPanel.Controls.Add(this.checkOutStatusImage);
            this.checkOutStatusPanel.Cursor = System.Windows.Forms.Cursors.Hand;
            this.checkOutStatusPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.checkOutStatusPanel.Location = new System.Drawing.Point(0, 123);
            this.checkOutStatusPanel.Name = "checkOutStatusPanel";
            this.checkOutStatusPanel.Size = new System.Drawing.Size(414, 23);
            this.checkOutStatusPanel.TabIndex = 20;
            this.checkOutStatusPanel.MouseClick += new System.Windows.Forms.MouseEventHandler(this.CheckOutStatusClicked);
            // 
            // checkOutStatusLabel
            // 
            this.checkOutStatusLabel.ActiveLinkColor = System.Drawing.Color.White;
            this.checkOutStatusLabel.BackColor = System.Drawing.Color.Transparent;
            this.checkOutStatusLabel.DisabledLinkColor = System.Drawing.Color.White;
            this.checkOutStatusLabel.ForeColor = System.Drawing.Color.White;
            this.checkOutStatusLabel.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.checkOutStatusLabel.LinkColor = System.Drawing.Color.White;
            this.checkOutStatusLabel.Location = new System.Drawing.Point(34, 5);
            this.checkOutStatusLabel.Name = "checkOutStatusLabel";
            this.checkOutStatusLabel.Size = new System.Drawing.Size(85, 13);
            this.checkOutStatusLabel.TabIndex = 1;
            this.checkOutStatusLabel.Text = "In Bearbeitung...";
            this.checkOutStatusLabel.UseMnemonic = false;
            this.checkOutStatusLabel.MouseClick += new System.Windows.Forms.MouseEventHandler(this.CheckOutStatusClicked);
            // 
            // checkOutStatusImage
            // 
            this.checkOutStatusImage.BackColor = System.Drawing.Color.Transparent;
            this.checkOutStatusImage.Location = new System.Drawing.Point(12, 4);
            this.checkOutStatusImage.Name = "checkOutStatusImage";
            this.checkOutStatusImage.Size = new System.Drawing.Size(16, 16);
            this.checkOutStatusImage.TabIndex = 0;
            this.checkOutStatusImage.TabStop = false;
            this.checkOutStatusImage.MouseClick += new System.Windows.Forms.MouseEventHandler(this.CheckOutStatusClicked);
            // 
            // diffPanel
            // 
            this.diffPanel.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.diffPanel.Controls.Add(this.innerDiffPanel);
            this.diffPanel.Controls.Add(this.diffTrackBar);
            this.diffPanel.Controls.Add(this.versionTrackBar);
            this.diffPanel.Controls.Add(bottomDiffPanel);
            this.diffPanel.Controls.Add(this.diffVersionInfoPanel);
            this.diffPanel.Location = new System.Drawing.Point(0, 0);
            this.diffPanel.Name = "diffPanel";
            this.diffPanel.Size = new System.Drawing.Size(414, 220);
            this.diffPanel.TabIndex = 19;
            this.diffPanel.Visible = false;
            // 
            // innerDiffPanel
            // 
            this.innerDiffPanel.AutoScroll = true;
            this.innerDiffPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.innerDiffPanel.Location = new System.Drawing.Point(45, 22);
            this.innerDiffPanel.Name = "innerDiffPanel";
            this.innerDiffPanel.Padding = new System.Windows.Forms.Padding(0, 3, 0, 3);
            this.innerDiffPanel.Size = new System.Drawing.Size(324, 193);
            this.innerDiffPanel.TabIndex = 3;
            // 
            // diffTrackBar
            // 
            this.diffTrackBar.BackColor = System.Drawing.Color.LightGray;
            this.diffTrackBar.Dock = System.Windows.Forms.DockStyle.Right;
            this.diffTrackBar.Location = new System.Drawing.Point(369, 22);
            this.diffTrackBar.Name = "diffTrackBar";
            this.diffTrackBar.Orientation = System.Windows.Forms.Orientation.Vertical;
            this.diffTrackBar.Size = new System.Drawing.Size(45, 193);
            this.diffTrackBar.TabIndex = 1;
            this.diffTrackBar.TickStyle = System.Windows.Forms.TickStyle.TopLeft;
            this.diffTrackBar.ScrollEnd += new System.EventHandler(this.TrackBarScrollEnd);
            this.diffTrackBar.Scroll += new System.EventHandler(this.DiffTrackBarScroll);
            // 
            // diffVersionInfoPanel
            // 
            this.diffVersionInfoPanel.BackColor = System.Drawing.Color.LightGray;
            this.diffVersionInfoPanel.ColumnCount = 4;
            this.diffVersionInfoPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 48F));
            this.diffVersionInfoPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.diffVersionInfoPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.diffVersionInfoPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 48F));
            this.diffVersionInfoPanel.Controls.Add(this.diffVersionInfo1Label, 1, 0);
            this.diffVersionInfoPanel.Controls.Add(this.diffVersionInfo2Label, 2, 0);
            this.diffVersionInfoPanel.Controls.Add(this.diffLeftPictureBox, 0, 0);
            this.diffVersionInfoPanel.Controls.Add(this.diffRightPictureBox, 3, 0);
            this.diffVersionInfoPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.diffVersionInfoPanel.Location = new System.Drawing.Point(0, 0);
            this.diffVersionInfoPanel.Name = "diffVersionInfoPanel";
            this.diffVersionInfoPanel.RowCount = 1;
            this.diffVersionInfoPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 22F));
            this.diffVersionInfoPanel.Size = new System.Drawing.Size(414, 22);
            this.diffVersionInfoPanel.TabIndex = 2;
            // 
            // diffVersionInfo1Label
            // 
            this.diffVersionInfo1Label.Dock = System.Windows.Forms.DockStyle.Fill;
            this.diffVersionInfo1Label.Location = new System.Drawing.Point(48, 0);
            this.diffVersionInfo1Label.Margin = new System.Windows.Forms.Padding(0);
            this.diffVersionInfo1Label.Name = "diffVersionInfo1Label";
            this.diffVersionInfo1Label.Padding = new System.Windows.Forms.Padding(0, 4, 3, 6);
            this.diffVersionInfo1Label.Size = new System.Drawing.Size(159, 22);
            this.diffVersionInfo1Label.TabIndex = 0;
            this.diffVersionInfo1Label.Text = "V2 v. 06.01.12";
            // 
            // diffVersionInfo2Label
            // 
            this.diffVersionInfo2Label.Dock = System.Windows.Forms.DockStyle.Fill;
            this.diffVersionInfo2Label.Location = new System.Drawing.Point(207, 0);
            this.diffVersionInfo2Label.Margin = new System.Windows.Forms.Padding(0);
            this.diffVersionInfo2Label.Name = "diffVersionInfo2Label";
            this.diffVersionInfo2Label.Padding = new System.Windows.Forms.Padding(5, 4, 0, 6);
            this.diffVersionInfo2Label.Size = new System.Drawing.Size(159, 22);
            this.diffVersionInfo2Label.TabIndex = 1;
            this.diffVersionInfo2Label.Text = "V1 v. 05.01.12";
            this.diffVersionInfo2Label.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // diffLeftPictureBox
            // 
            this.diffLeftPictureBox.Image = global::Torvivia.WindowsClient.DefaultCommonImage.CompVersionLeft;
            this.diffLeftPictureBox.Location = new System.Drawing.Point(3, 3);
            this.diffLeftPictureBox.Name = "diffLeftPictureBox";
            this.diffLeftPictureBox.Size = new System.Drawing.Size(42, 16);
            this.diffLeftPictureBox.TabIndex = 2;
            this.diffLeftPictureBox.TabStop = false;
            // 
            // diffRightPictureBox
            // 
            this.diffRightPictureBox.Image = global::Torvivia.WindowsClient.DefaultCommonImage.CompVersionRight;
            this.diffRightPictureBox.Location = new System.Drawing.Point(369, 3);
            this.diffRightPictureBox.Name = "diffRightPictureBox";
            this.diffRightPictureBox.Size = new System.Drawing.Size(42, 16);
            this.diffRightPictureBox.TabIndex = 3;
            this.diffRightPictureBox.TabStop = false;
            // 
            // diffAndPreviewPanel
            // 
            this.diffAndPreviewPanel.Controls.Add(this.visualStampPositioningPanel);
            this.diffAndPreviewPanel.Controls.Add(this.diffPanel);
            this.diffAndPreviewPanel.Controls.Add(this.previewPanel);
            this.diffAndPreviewPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.diffAndPreviewPanel.Location = new System.Drawing.Point(0, 290);
            this.diffAndPreviewPanel.MinimumSize = new System.Drawing.Size(0, 130);
            this.diffAndPreviewPanel.Name = "diffAndPreviewPanel";
            this.diffAndPreviewPanel.Size = new System.Drawing.Size(414, 220);
            this.diffAndPreviewPanel.TabIndex = 21;
            this.diffAndPreviewPanel.SizeChanged += new System.EventHandler(this.DiffAndPreviewPanelSizeChanged);
            // 
            // visualStampPositioningPanel
            // 
            this.visualStampPositioningPanel.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.visualStampPositioningPanel.BackColor = System.Drawing.Color.LightGray;
            this.visualStampPositioningPanel.Controls.Add(this.visualStampPositionInfoLabel);
            this.visualStampPositioningPanel.Controls.Add(this.visualStampPositioningControl);
            this.visualStampPositioningPanel.Location = new System.Drawing.Point(0, 0);
            this.visualStampPositioningPanel.Name = "visualStampPositioningPanel";
            this.visualStampPositioningPanel.Size = new System.Drawing.Size(414, 220);
            this.visualStampPositioningPanel.TabIndex = 22;
            this.visualStampPositioningPanel.Visible = false;
            // 
            // visualStampPositionInfoLabel
            // 
            this.visualStampPositionInfoLabel.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.visualStampPositionInfoLabel.ForeColor = System.Drawing.Color.DimGray;
            this.visualStampPositionInfoLabel.Location = new System.Drawing.Point(85, 6);
            this.visualStampPositionInfoLabel.Name = "visualStampPositionInfoLabel";
            this.visualStampPositionInfoLabel.Size = new System.Drawing.Size(245, 13);
            this.visualStampPositionInfoLabel.TabIndex = 1;
            this.visualStampPositionInfoLabel.Text = "Bestimmen Sie die Standard-Position des Stempels";
            // 
            // visualStampPositioningControl
            // 
            this.visualStampPositioningControl.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.visualStampPositioningControl.BackColor = System.Drawing.Color.White;
            this.visualStampPositioningControl.GridMargin = new System.Windows.Forms.Padding(1);
            this.visualStampPositioningControl.Location = new System.Drawing.Point(142, 29);
            this.visualStampPositioningControl.Name = "visualStampPositioningControl";
            this.visualStampPositioningControl.Size = new System.Drawing.Size(130, 186);
            this.visualStampPositioningControl.TabIndex = 0;
            // 
            // dataGridViewTextBoxColumnEx1
            // 
            this.dataGridViewTextBoxColumnEx1.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCellsExceptHeader;
            this.dataGridViewTextBoxColumnEx1.HeaderText = "Year";
            this.dataGridViewTextBoxColumnEx1.Name = "dataGridViewTextBoxColumnEx1";
            this.dataGridViewTextBoxColumnEx1.ReadOnly = true;
            // 
            // dataGridViewTextBoxColumnEx2
            // 
            this.dataGridViewTextBoxColumnEx2.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCellsExceptHeader;
            this.dataGridViewTextBoxColumnEx2.HeaderText = "Month";
            this.dataGridViewTextBoxColumnEx2.Name = "dataGridViewTextBoxColumnEx2";
            this.dataGridViewTextBoxColumnEx2.ReadOnly = true;
            // 
            // dataGridViewTextBoxColumnEx3
            // 
            this.dataGridViewTextBoxColumnEx3.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCellsExceptHeader;
            this.dataGridViewTextBoxColumnEx3.HeaderText = "Day";
            this.dataGridViewTextBoxColumnEx3.Name = "dataGridViewTextBoxColumnEx3";
            this.dataGridViewTextBoxColumnEx3.ReadOnly = true;
            // 
            // dataGridViewTextBoxColumnEx4
            // 
            this.dataGridViewTextBoxColumnEx4.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCellsExceptHeader;
            dataGridViewCellStyle8.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.dataGridViewTextBoxColumnEx4.DefaultCellStyle = dataGridViewCellStyle8;
            this.dataGridViewTextBoxColumnEx4.HeaderText = "Version";
            this.dataGridViewTextBoxColumnEx4.Name = "dataGridViewTextBoxColumnEx4";
            this.dataGridViewTextBoxColumnEx4.ReadOnly = true;
            // 
            // dataGridViewTextBoxColumnEx5
            // 
            this.dataGridViewTextBoxColumnEx5.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.dataGridViewTextBoxColumnEx5.HeaderText = "VersionInfo";
            this.dataGridViewTextBoxColumnEx5.Name = "dataGridViewTextBoxColumnEx5";
            this.dataGridViewTextBoxColumnEx5.ReadOnly = true;
            // 
            // magnetsComboBoxToolTip
            // 
            this.magnetsComboBoxToolTip.ShowAlways = true;
            // 
            // seeAlsoContextMenuStrip
            // 
            this.seeAlsoContextMenuStrip.Name = "seeAlsoContextMenuStrip";
            this.seeAlsoContextMenuStrip.Size = new System.Drawing.Size(61, 4);
            // 
            // archivePanel
            // 
            this.archivePanel.BackColor = System.Drawing.Color.SteelBlue;
            this.archivePanel.Controls.Add(this.archiveLabel);
            this.archivePanel.Controls.Add(this.archiveImage);
            this.archivePanel.Cursor = System.Windows.Forms.Cursors.Hand;
            this.archivePanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.archivePanel.Location = new System.Drawing.Point(0, 146);
            this.archivePanel.Name = "archivePanel";
            this.archivePanel.Size = new System.Drawing.Size(414, 23);
            this.archivePanel.TabIndex = 18;
            this.archivePanel.Visible = false;
            this.archivePanel.MouseClick += new System.Windows.Forms.MouseEventHandler(this.ArchiveClick);
            // 
            // archiveLabel
            // 
            this.archiveLabel.ForeColor = System.Drawing.Color.White;
            this.archiveLabel.Location = new System.Drawing.Point(34, 5);
            this.archiveLabel.Name = "archiveLabel";
            this.archiveLabel.Size = new System.Drawing.Size(51, 13);
            this.archiveLabel.TabIndex = 1;
            this.archiveLabel.Text = "Archiviert";
            this.archiveLabel.MouseClick += new System.Windows.Forms.MouseEventHandler(this.ArchiveClick);
            // 
            // archiveImage
            // 
            this.archiveImage.Image = global::Torvivia.WindowsClient.DefaultImage16.Archived;
            this.archiveImage.Location = new System.Drawing.Point(12, 4);
            this.archiveImage.Name = "archiveImage";
            this.archiveImage.Size = new System.Drawing.Size(16, 16);
            this.archiveImage.TabIndex = 0;
            this.archiveImage.TabStop = false;
            this.archiveImage.MouseClick += new System.Windows.Forms.MouseEventHandler(this.ArchiveClick);
            // 
            // linkedContents
            // 
            this.linkedContents.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.linkedContents.AutoScroll = true;
            this.linkedContents.AutoSize = true;
            this.linkedContents.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.linkedContents.BackColor = System.Drawing.Color.Transparent;
            this.linkedContents.ColumnCount = 2;
            this.linkedContents.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.linkedContents.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.linkedContents.Location = new System.Drawing.Point(37, 1);
            this.linkedContents.MaximumSize = new System.Drawing.Size(10000, 68);
            this.linkedContents.Name = "linkedContents";
            this.linkedContents.RowCount = 1;
            this.linkedContents.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.linkedContents.Size = new System.Drawing.Size(377, 0);
            this.linkedContents.TabIndex = 0;
            // 
            // linkedContentPanel
            // 
            this.linkedContentPanel.AutoSize = true;
            this.linkedContentPanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.linkedContentPanel.BackColor = System.Drawing.Color.LightSlateGray;
            this.linkedContentPanel.Controls.Add(this.linkedContentImage);
            this.linkedContentPanel.Controls.Add(this.linkedContents);
            this.linkedContentPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.linkedContentPanel.Location = new System.Drawing.Point(0, 169);
            this.linkedContentPanel.Name = "linkedContentPanel";
            this.linkedContentPanel.Size = new System.Drawing.Size(414, 23);
            this.linkedContentPanel.TabIndex = 0;
            this.linkedContentPanel.Visible = false;
            // 
            // linkedContentImage
            // 
            this.linkedContentImage.Image = global::Torvivia.WindowsClient.DefaultImage16.ItemRefDown;
            this.linkedContentImage.Location = new System.Drawing.Point(12, 4);
            this.linkedContentImage.Margin = new System.Windows.Forms.Padding(12, 3, 3, 3);
            this.linkedContentImage.Name = "linkedContentImage";
            this.linkedContentImage.Size = new System.Drawing.Size(16, 16);
            this.linkedContentImage.TabIndex = 1;
            this.linkedContentImage.TabStop = false;
            // 
            // errorPanel
            // 
            this.errorPanel.BackColor = System.Drawing.Color.DarkRed;
            this.errorPanel.Controls.Add(this.errorLabel);
            this.errorPanel.Controls.Add(this.errorImage);
            this.errorPanel.Cursor = System.Windows.Forms.Cursors.Hand;
            this.errorPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.errorPanel.Location = new System.Drawing.Point(0, 192);
            this.errorPanel.Name = "errorPanel";
            this.errorPanel.Size = new System.Drawing.Size(414, 23);
            this.errorPanel.TabIndex = 22;
            this.errorPanel.Visible = false;
            this.errorPanel.MouseClick += new System.Windows.Forms.MouseEventHandler(this.ErrorPanelMouseClick);
            // 
            // errorLabel
            // 
            this.errorLabel.ForeColor = System.Drawing.Color.White;
            this.errorLabel.Location = new System.Drawing.Point(34, 5);
            this.errorLabel.Name = "errorLabel";
            this.errorLabel.Size = new System.Drawing.Size(219, 13);
            this.errorLabel.TabIndex = 1;
            this.errorLabel.Text = "Bitte überprüfen Sie Ihre E-Mail Einstellungen";
            this.errorLabel.MouseClick += new System.Windows.Forms.MouseEventHandler(this.ErrorPanelMouseClick);
            // 
            // errorImage
            // 
            this.errorImage.BackColor = System.Drawing.Color.Transparent;
            this.errorImage.Image = global::Torvivia.WindowsClient.DefaultImage16.TabMailSettings;
            this.errorImage.Location = new System.Drawing.Point(12, 4);
            this.errorImage.Name = "errorImage";
            this.errorImage.Size = new System.Drawing.Size(16, 16);
            this.errorImage.TabIndex = 0;
            this.errorImage.TabStop = false;
            this.errorImage.MouseClick += new System.Windows.Forms.MouseEventHandler(this.ErrorPanelMouseClick);
            // 
            // propertiesContextMenuStrip
            // 
            this.propertiesContextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.propertiesContextSearchExact,
            this.propertiesContextSearch});
            this.propertiesContextMenuStrip.Name = "propertiesContextMenuStrip";
            this.propertiesContextMenuStrip.Size = new System.Drawing.Size(140, 48);
            // 
            // propertiesContextSearchExact
            // 
            this.propertiesContextSearchExact.Name = "propertiesContextSearchExact";
            this.propertiesContextSearchExact.Size = new System.Drawing.Size(139, 22);
            this.propertiesContextSearchExact.Text = "Search exact";
            this.propertiesContextSearchExact.Click += new System.EventHandler(this.PropertiesContextSearchExactClick);
            // 
            // propertiesContextSearch
            // 
            this.propertiesContextSearch.Name = "propertiesContextSearch";
            this.propertiesContextSearch.Size = new System.Drawing.Size(139, 22);
            this.propertiesContextSearch.Text = "Search";
            this.propertiesContextSearch.Click += new System.EventHandler(this.PropertiesContextSearchClick);
            // 
            // searchQueriesContextMenuStrip
            // 
            this.searchQueriesContextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.deleteSearchQueryMenuItem});
            this.searchQueriesContextMenuStrip.Name = "searchQueriesContextMenuStrip";
            this.searchQueriesContextMenuStrip.Size = new System.Drawing.Size(119, 26);
            // 
            // deleteSearchQueryMenuItem
            // 
            this.deleteSearchQueryMenuItem.Image = global::Torvivia.WindowsClient.DefaultImage16.Cancel;
            this.deleteSearchQueryMenuItem.Name = "deleteSearchQueryMenuItem";
            this.deleteSearchQueryMenuItem.Size = new System.Drawing.Size(118, 22);
            this.deleteSearchQueryMenuItem.Text = "Löschen";
            // 
            // inheritedBranchColumnsPanel
            // 
            this.inheritedBranchColumnsPanel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(131)))), ((int)(((byte)(170)))), ((int)(((byte)(21)))));
            this.inheritedBranchColumnsPanel.Controls.Add(this.inheritedBranchColumnsLabel);
            this.inheritedBranchColumnsPanel.Controls.Add(this.inheritedBranchColumnsImage);
            this.inheritedBranchColumnsPanel.Cursor = System.Windows.Forms.Cursors.Hand;
            this.inheritedBranchColumnsPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.inheritedBranchColumnsPanel.Location = new System.Drawing.Point(0, 215);
            this.inheritedBranchColumnsPanel.Name = "inheritedBranchColumnsPanel";
            this.inheritedBranchColumnsPanel.Size = new System.Drawing.Size(414, 23);
            this.inheritedBranchColumnsPanel.TabIndex = 23;
            this.inheritedBranchColumnsPanel.Visible = false;
            this.inheritedBranchColumnsPanel.MouseClick += new System.Windows.Forms.MouseEventHandler(this.InheritedBranchColumnsClicked);
            // 
            // inheritedBranchColumnsLabel
            // 
            this.inheritedBranchColumnsLabel.ActiveLinkColor = System.Drawing.Color.White;
            this.inheritedBranchColumnsLabel.BackColor = System.Drawing.Color.Transparent;
            this.inheritedBranchColumnsLabel.DisabledLinkColor = System.Drawing.Color.White;
            this.inheritedBranchColumnsLabel.ForeColor = System.Drawing.Color.White;
            this.inheritedBranchColumnsLabel.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.inheritedBranchColumnsLabel.LinkColor = System.Drawing.Color.White;
            this.inheritedBranchColumnsLabel.Location = new System.Drawing.Point(34, 5);
            this.inheritedBranchColumnsLabel.Name = "inheritedBranchColumnsLabel";
            this.inheritedBranchColumnsLabel.Size = new System.Drawing.Size(110, 13);
            this.inheritedBranchColumnsLabel.TabIndex = 1;
            this.inheritedBranchColumnsLabel.Text = "Spaltenansicht von ...";
            this.inheritedBranchColumnsLabel.UseMnemonic = false;
            this.inheritedBranchColumnsLabel.MouseClick += new System.Windows.Forms.MouseEventHandler(this.InheritedBranchColumnsClicked);
            // 
            // inheritedBranchColumnsImage
            // 
            this.inheritedBranchColumnsImage.BackColor = System.Drawing.Color.Transparent;
            this.inheritedBranchColumnsImage.Image = global::Torvivia.WindowsClient.DefaultImage16.BranchColumnsPersonal;
            this.inheritedBranchColumnsImage.Location = new System.Drawing.Point(12, 4);
            this.inheritedBranchColumnsImage.Name = "inheritedBranchColumnsImage";
            this.inheritedBranchColumnsImage.Size = new System.Drawing.Size(16, 16);
            this.inheritedBranchColumnsImage.TabIndex = 0;
            this.inheritedBranchColumnsImage.TabStop = false;
            // 
            // ToolboxControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.splitter);
            this.Controls.Add(this.tabsPanel);
            this.Controls.Add(this.diffAndPreviewPanel);
            this.Controls.Add(this.toolboxMenu);
            this.Controls.Add(this.inheritedBranchColumnsPanel);
            this.Controls.Add(this.errorPanel);
            this.Controls.Add(this.linkedContentPanel);
            this.Controls.Add(this.archivePanel);
            this.Controls.Add(this.checkOutStatusPanel);
            this.Controls.Add(this.visibilityStatusPanel);
            this.Controls.Add(this.statusPanel);
            this.Controls.Add(this.versionPanel);
            this.Controls.Add(itemPanel);
            this.Name = "ToolboxControl";
            this.Size = new System.Drawing.Size(414, 757);
            this.Load += new System.EventHandler(this.ToolboxControlLoad);
            usersOptionPanel.ResumeLayout(false);
            usersOptionPanel.PerformLayout();
            magnetsOptionPanel.ResumeLayout(false);
            magnetsOptionPanel.PerformLayout();
            inputSupportSettings.ResumeLayout(false);
            inputSupportSettings.PerformLayout();
            itemPanel.ResumeLayout(false);
            itemTablePanel.ResumeLayout(false);
            itemTablePanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.itemImage)).EndInit();
            this.tabMagnetfield.ResumeLayout(false);
            this.tabSeeAlso.ResumeLayout(false);
            this.groupMemberContextMenuStrip.ResumeLayout(false);
            this.tabsPanel.ResumeLayout(false);
            this.toolboxTabs.ResumeLayout(false);
            this.tabProps.ResumeLayout(false);
            this.tabMessages.ResumeLayout(false);
            this.tabMessages.PerformLayout();
            this.tabMember.ResumeLayout(false);
            this.tabVersions.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.versionsDataGridView)).EndInit();
            this.tabSearchResult.ResumeLayout(false);
            this.tabStampFields.ResumeLayout(false);
            this.tabMagnets.ResumeLayout(false);
            this.tabMagnets.PerformLayout();
            this.tabUsers.ResumeLayout(false);
            this.tabUsers.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.usersDataGridView)).EndInit();
            this.tabStampDesign.ResumeLayout(false);
            this.tabUserEmailSettings.ResumeLayout(false);
            this.tabEmailAddresses.ResumeLayout(false);
            this.tabClickFinderSettings.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ClickFinderFieldsDataGrid)).EndInit();
            this.tabActions.ResumeLayout(false);
            this.tabFieldImportDefinition.ResumeLayout(false);
            this.tabInputSupport.ResumeLayout(false);
            this.tabInputSupport.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.inputSupportDataGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.versionTrackBar)).EndInit();
            this.visibilityStatusPanel.ResumeLayout(false);
            this.visibilityStatusPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.visibilityStatusImage)).EndInit();
            this.statusPanel.ResumeLayout(false);
            this.statusPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.statusImage)).EndInit();
            this.versionPanel.ResumeLayout(false);
            this.versionPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.versionImage)).EndInit();
            this.viewContextMenuStrip.ResumeLayout(false);
            this.checkOutStatusPanel.ResumeLayout(false);
            this.checkOutStatusPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.checkOutStatusImage)).EndInit();
            this.diffPanel.ResumeLayout(false);
            this.diffPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.diffTrackBar)).EndInit();
            this.diffVersionInfoPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.diffLeftPictureBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.diffRightPictureBox)).EndInit();
            this.diffAndPreviewPanel.ResumeLayout(false);
            this.visualStampPositioningPanel.ResumeLayout(false);
            this.visualStampPositioningPanel.PerformLayout();
            this.archivePanel.ResumeLayout(false);
            this.archivePanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.archiveImage)).EndInit();
            this.linkedContentPanel.ResumeLayout(false);
            this.linkedContentPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.linkedContentImage)).EndInit();
            this.errorPanel.ResumeLayout(false);
            this.errorPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorImage)).EndInit();
            this.propertiesContextMenuStrip.ResumeLayout(false);
            this.searchQueriesContextMenuStrip.ResumeLayout(false);
            this.inheritedBranchColumnsPanel.ResumeLayout(false);
            this.inheritedBranchColumnsPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.inheritedBranchColumnsImage)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
