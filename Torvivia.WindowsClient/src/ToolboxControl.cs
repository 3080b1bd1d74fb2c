/*
 * A WinForms user control, declared partial, that shows details of one toolbox item in a set of
 * tagged tab pages, with status panels, a version slider and a diff/preview area. The constructor
 * runs the designer setup first, then adjusts layout and reads saved client settings. It then maps
 * each ToolboxTab value to its page, gives every page its Tag and icon, and fills the image lists
 * and combo boxes. The Load handler sets the remaining button and status images and applies
 * resource strings. It also records the starting width and subscribes to the app-wide name and
 * icon change events held by ContentEventHolder.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Windows.Forms;
using LanbeVo;
using GarleVia;
using Torvivia.WindowsClient.TorviviaServiceReference;
using Torvivia.WindowsClient.Properties;
using ZALVITRO.FormsUtilities;
using ZALVITRO.FormsUtilities.Controls;
using ZALVITRO.Utilities;
using System.Collections.Concurrent;
using System.Diagnostics;
using System.Runtime.InteropServices;

namespace Torvivia.WindowsClient
{
	public sealed partial class ToolboxControl : UserControl
	{
		/// <summary>
		/// Passes straight through to diffAndPreviewPanel, so a set resizes the panel at once, with
		/// no clamping.
		/// </summary>
		public Size DiffAndPreviewPanelSize
		{
			get { return diffAndPreviewPanel.Size; }
			set { diffAndPreviewPanel.Size = value; }
		}

		/// <summary>
		/// Reads the Tag that the constructor stores on each page. It returns ToolboxTab.None when
		/// no page is selected or when the selected page's Tag is not a ToolboxTab value.
		/// </summary>
		public ToolboxTab SelectedTab
		{
			get
			{
				TabPage selectedTab = toolboxTabs.SelectedTab;

				if (selectedTab != null && selectedTab.Tag is ToolboxTab)
				{
					return (ToolboxTab)selectedTab.Tag;
				}

				return ToolboxTab.None;
			}
		}

		/// <summary>
		/// Gives Guid.Empty while Content is null, so callers need no null check before comparing
		/// ids.
		/// </summary>
		public Guid ContentId
		{
			get
			{
				return Content != null ? Content.Id : Guid.Empty;
			}
		}
	
		private const string PropertiesListViewValueSubItemKey = "value";

		internal IToolboxItem Content { get; private set; }
		internal Condition SearchCondition { get; private set; }

		/// <summary>
		/// Computed again on every read rather than cached, from the image key of the default
		/// PropertyDefinitionSourceType.
		/// </summary>
		private string DefaultImageKey
		{
			get { return PropertyDefinitionSourceType.Default.ToImage12Key(); }
		}

		private readonly object _sizeChangedSync = new object();
		private readonly List<PropertyGroupInfo> _propGroups = new List<PropertyGroupInfo>();
		private readonly List<ListViewItem> _props = new List<ListViewItem>();
		private readonly object _internalLink = new object();
		private TreeNode _contextSelectedMemberNode;
		private TorviviaProperty _currentSelectedProperty;
		private readonly object _toolboxMenuItemSync = new object();
		/// <summary>
		/// This and the Guid-keyed node maps below use GuidComparer.Instance instead of the default
		/// comparer; _contentassignNodes relies on ContentAssignment's own equality.
		/// </summary>
		private readonly Dictionary<Guid, IconChangingMenuItem> _toolboxMenuItemsWithChangeableImage = new Dictionary<Guid, IconChangingMenuItem>(GuidComparer.Instance);
		private readonly object _magnetNodesSync = new object();
		private readonly object _groupNodesSync = new object();
		private readonly Dictionary<Guid, TreeNode> _magnetNodes = new Dictionary<Guid, TreeNode>(GuidComparer.Instance);
		private readonly Dictionary<Guid, TreeNode> _groupNodes = new Dictionary<Guid, TreeNode>(GuidComparer.Instance);
		private readonly Dictionary<ContentAssignment, TreeNode> _contentassignNodes = new Dictionary<ContentAssignment, TreeNode>();
		/// <summary>
		/// Filled once in the constructor with 19 entries, one per tab page; ToolboxTab.None has no
		/// entry.
		/// </summary>
		private readonly Dictionary<ToolboxTab, TabPage> _tabs;
		private int _diffv1 = -1;
		private int _diffv2 = -1;

		private int _oldWidth;

		private Role _roleInGroup;
		private MessageGroup _msgGroup;

		private bool _hidePreview;
		private ImageViewer _imageViewer;

		private VersionInfo[] _versionInfos;
		private int _selectedVersion;
		private int _diffVersion;

		/// <summary>
		/// The 8 is only the starting capacity; the list grows if more pages are added.
		/// </summary>
		private readonly List<TabPage>	_visibleTabs	= new List<TabPage>(8);

		private readonly object _stampMagnetsNodesSync = new object();
		private readonly Dictionary<Guid, TreeNode> _stampMagnetsNodes = new Dictionary<Guid, TreeNode>(GuidComparer.Instance);
		private readonly Dictionary<Guid, bool> _updateClickFinderFields = new Dictionary<Guid, bool>(GuidComparer.Instance);
		private readonly Dictionary<int, TorviviaContent> _versions = new Dictionary<int, TorviviaContent>();
		/// <summary>
		/// Taken once in the constructor from diffAndPreviewPanel's height after
		/// InitializeComponent, and before any later resizing.
		/// </summary>
		private readonly int _defaultPanelHeight;
		private ImportFieldsDesignerControl _importFieldsDesigner;
		private CheckBox _importFieldsEnabled;
		private Guid _currentPropDefId;
		private IContentSource _contentSource;

		private PictureBox itemImage;
		private SolidLabel itemLabel;
		private TabPage tabMagnetfield;
		private TabPage tabSeeAlso;
		private TreeView seeAlsoTreeView;
		private ContextMenuStrip groupMemberContextMenuStrip;
		private ToolStripMenuItem removeGroupMemberToolStripMenuItem;
		private Panel tabsPanel;
		private TabControl toolboxTabs;
		private TabPage tabProps;
		private ListViewEx lvProps;
		private ColumnHeader clmCaption;
		private ColumnHeader clmContent;
		private TabPage tabMessages;
		private MainMessageGroupControl mainMessageGroupControl;
		private TabPage tabMember;
		private TreeView tvMember;
		private TabPage tabVersions;
		private TabPage tabSearchResult;
		private TableLayoutPanel searchResultsTable;
		private FlexLabel visibilityStatusLabel;
		private PictureBox visibilityStatusImage;
		private Panel visibilityStatusPanel;
		private FlexLabel statusLabel;
		private Panel statusPanel;
		private PictureBox statusImage;
		private FlexLabel versionLabel;
		private PictureBox versionImage;
		private Panel versionPanel;
		public ToolStripEx toolboxMenu;
		private TransparentButton viewMenuButton;
		private ContextMenuStrip viewContextMenuStrip;
		private ToolStripMenuItem embeddedViewMenuItem;
		private ToolStripMenuItem dockedViewMenuItem;
		private ToolStripMenuItem standAloneViewMenuItem;
		private ChildDisposingPanel magnetTabPanel;
		private ChildDisposingPanel previewPanel;
		private Splitter splitter;
		private ToolStripSeparator viewMenuSeparator;
		private ToolStripMenuItem filePreviewMenuItem;
		private Panel checkOutStatusPanel;
		private TorviviaLinkLabel checkOutStatusLabel;
		private PictureBox checkOutStatusImage;
		private TrackBarEx versionTrackBar;
		private ToolTip versionTrackBarToolTip;
		private Panel diffPanel;
		private SolidLabel diffVersionInfo1Label;
		private Panel innerDiffPanel;
		private SolidLabel diffVersionInfo2Label;
		private PictureBox diffLeftPictureBox;
		private PictureBox diffRightPictureBox;
		private Panel diffAndPreviewPanel;
		private DataGridView versionsDataGridView;
		private DataGridViewSpannedTextBoxColumn dataGridViewTextBoxColumnEx1;
		private DataGridViewSpannedTextBoxColumn dataGridViewTextBoxColumnEx2;
		private DataGridViewSpannedTextBoxColumn dataGridViewTextBoxColumnEx3;
		private DataGridViewSpannedTextBoxColumn dataGridViewTextBoxColumnEx4;
		private DataGridViewSpannedTextBoxColumn dataGridViewTextBoxColumnEx5;
		private DataGridViewSpannedTextBoxColumn YearColumn;
		private DataGridViewSpannedTextBoxColumn MonthColumn;
		private DataGridViewSpannedTextBoxColumn DayColumn;
		private DataGridViewSpannedTextBoxColumn FileVersionColumn;
		private DataGridViewSpannedTextBoxColumn VersionInfoColumn;
		private TabPage tabStampFields;
		private TabPage tabMagnets;
		private TabPage tabUsers;
		private FlexLabel usersBlackOrWhiteListLabel;
		private ComboBoxEx usersBlackOrWhiteListComboBox;
		private TreeViewEx magnetsTreeView;
		private FlexLabel magnetsBlackOrWhiteListLabel;
		private ComboBoxEx magnetsBlackOrWhiteListComboBox;
		private Panel fieldsTabPanel;
		private DataGridView usersDataGridView;
		private DataGridViewCheckBoxColumn CheckBoxColumn;
		private DataGridViewImageColumn ImageColumn;
		private DataGridViewTextBoxColumn NameColumn;
		private ToolTip magnetsComboBoxToolTip;
		private ToolTip usersComboBoxToolTip;
		private TabPage tabSearch;
		private ContextMenuStrip seeAlsoContextMenuStrip;
		private Panel archivePanel;
		private FlexLabel archiveLabel;
		private PictureBox archiveImage;
		private TabPage tabStampDesign;
		private VisualStampDesigner visualStampDesigner;
		private Panel visualStampPositioningPanel;
		private GridPositionControl visualStampPositioningControl;
		private TableLayoutPanel diffVersionInfoPanel;
		private FlexLabel visualStampPositionInfoLabel;
		private TabPage tabUserEmailSettings;
		private ListView userEmailListView;
		private ColumnHeader columnHeader1;
		private ColumnHeader columnHeader2;
		private TabPage tabEmailAddresses;
		private GroupEmailGroup groupEmailGroup;
		private TableLayoutPanel linkedContents;
		private PictureBox linkedContentImage;
		private Panel linkedContentPanel;
		private FlexLabel errorLabel;
		private PictureBox errorImage;
		private Panel errorPanel;
		private TabPage tabClickFinderSettings;
		private DataGridView ClickFinderFieldsDataGrid;
		private DataGridViewImageColumn autoMagFieldsImageCol;
		private DataGridViewTextBoxColumn autoMagFieldsNameCol;
		private DataGridViewCheckBoxColumn autoMagFieldsCheckBoxCol;
		private TabPage tabActions;
		private ListView lvActions;
		private TabPage tabFieldImportDefinition;
		private TableLayoutPanel tblFieldImportDef;
		private TabPage tabInputSupport;
		private FlexLabel inputSupportTypeLabel;
		private FlexLabel connectionStringLabel;
		private ComboBoxEx inputSupportComboBox;
		private CommentedTextBox connectionStringTextBox;
		private DataGridView inputSupportDataGrid;
		private TransparentButton favButton;
		private TrackBarEx diffTrackBar;
		private ContextMenuStrip searchQueriesContextMenuStrip;
		private ToolStripMenuItem deleteSearchQueryMenuItem;
		private ContextMenuStrip propertiesContextMenuStrip;
		private ToolStripMenuItem propertiesContextSearchExact;
		private ToolStripMenuItem propertiesContextSearch;
		private Panel inheritedBranchColumnsPanel;
		private TorviviaLinkLabel inheritedBranchColumnsLabel;
		private PictureBox inheritedBranchColumnsImage;
		private TabPage tabReferences;

		/// <summary>
		/// InitializeComponent must come first, because every later statement dereferences
		/// designer-created controls that are null until it runs.
		/// </summary>
		public ToolboxControl()
		{
			InitializeComponent();

			// The stamp positioning grid is 5 columns wide by 7 rows high.
			visualStampPositioningControl.GridColumns = 5;
			visualStampPositioningControl.GridRows = 7;
			diffPanel.Dock = DockStyle.Top;

			// Explicit boolean True/False values make the users grid's check cells read back as
			// bool rather than as CheckState.
			CheckBoxColumn.FalseValue = false;
			CheckBoxColumn.TrueValue = true;

			// A saved preview height is used only when positive, so 0 (nothing saved) or a
			// negative value keeps the designer's height.
			if (TorviviaClientSettings.ToolboxPreviewHeight > 0)
			{
				previewPanel.Height = TorviviaClientSettings.ToolboxPreviewHeight;
			}

			_hidePreview = TorviviaClientSettings.ToolboxHidePreview;
			// Read after the saved preview height is applied, so it holds the outer panel's height
			// at that point.
			_defaultPanelHeight = diffAndPreviewPanel.Height;
			// Each view-mode menu item only forwards to the main form, which changes the toolbox
			// between embedded, docked and stand-alone.
			embeddedViewMenuItem.Click += (s, e) =>
				Program.MainForm.SetToolboxState(ToolboxState.Embedded);
			dockedViewMenuItem.Click += (s, e) =>
				Program.MainForm.SetToolboxState(ToolboxState.Docked);
			standAloneViewMenuItem.Click += (s, e) =>
				Program.MainForm.SetToolboxState(ToolboxState.StandAlone);
			diffLeftPictureBox.Image = CommonImage.CompVersionLeft.Image;
			diffRightPictureBox.Image = CommonImage.CompVersionRight.Image;
			// The designer's image list is disposed before being replaced, so the old list is
			// released and the rows use the shared 12-pixel list.
			lvProps.SmallImageList.TryDispose();
			lvProps.SmallImageList = Images12.List;

			// Lets code look up a page by ToolboxTab; SelectedTab goes the other way through each
			// page's Tag.
			_tabs = new Dictionary<ToolboxTab, TabPage>
				{
					{ToolboxTab.FieldImportDefinition, tabFieldImportDefinition},
					{ToolboxTab.Properties, tabProps},
					{ToolboxTab.UserEmailSettings, tabUserEmailSettings},
					{ToolboxTab.Messages, tabMessages},
					{ToolboxTab.Members, tabMember},
					{ToolboxTab.Versions, tabVersions},
					{ToolboxTab.MagnetFields, tabMagnetfield},
					{ToolboxTab.SeeAlso, tabSeeAlso},
					{ToolboxTab.References, tabReferences},
					{ToolboxTab.SearchResult, tabSearchResult},
					{ToolboxTab.StampFields, tabStampFields},
					{ToolboxTab.Magnets, tabMagnets},
					{ToolboxTab.Users, tabUsers},
					{ToolboxTab.SearchTerm, tabSearch},
					{ToolboxTab.StampDesign, tabStampDesign},
					{ToolboxTab.EmailAddresses, tabEmailAddresses},
					{ToolboxTab.ClickFinderSettings, tabClickFinderSettings},
					{ToolboxTab.Actions, tabActions},
					{ToolboxTab.InputSupport, tabInputSupport}
				};

			// 16x16 icons at 32-bit depth, with white treated as transparent.
			var tabImages = new ImageList
			{
				ColorDepth = ColorDepth.Depth32Bit,
				ImageSize = new Size(16, 16),
				TransparentColor = Color.White
			};

			// Every ImageKey given to a page below names one of these images. Groups, TabFields
			// and SeeAlso are each shared by more than one page.
			tabImages.AddRange(new ImageBase[] {
				Images16.XmlImport,
				Images16.TabProperties,
				Images16.TabMailSettings,
				Images16.TabMessages,
				Images16.Groups,
				Images16.TabHistory,
				Images16.TabFields,
				Images16.SeeAlso,
				Images16.PlaceOfDiscovery,
				Images16.TabMagnets,
				Images16.Groups,
				Images16.Find,
				Images16.RubberstampWhite,
				Images16.AutoMailImport,
				Images16.Settings,
				Images16.InputSupport
			});

			toolboxTabs.ImageList = tabImages;

			// Each page gets its ToolboxTab as Tag, which the SelectedTab property reads back, and
			// an ImageKey from tabImages.
			tabFieldImportDefinition.Tag = ToolboxTab.FieldImportDefinition;
			tabFieldImportDefinition.ImageKey = Images16.XmlImport.Key;

			tabProps.Tag = ToolboxTab.Properties;
			tabProps.ImageKey = Images16.TabProperties.Key;

			tabUserEmailSettings.Tag = ToolboxTab.UserEmailSettings;
			tabUserEmailSettings.ImageKey = Images16.TabMailSettings.Key;

			tabMessages.Tag = ToolboxTab.Messages;
			tabMessages.ImageKey = Images16.TabMessages.Key;

			tabMember.Tag = ToolboxTab.Members;
			tabMember.ImageKey = Images16.Groups.Key;

			tabVersions.Tag = ToolboxTab.Versions;
			tabVersions.ImageKey = Images16.TabHistory.Key;

			tabMagnetfield.Tag = ToolboxTab.MagnetFields;
			tabMagnetfield.ImageKey = Images16.TabFields.Key;
			
			tabSeeAlso.Tag = ToolboxTab.SeeAlso;
			tabSeeAlso.ImageKey = Images16.SeeAlso.Key;

			tabReferences.Tag = ToolboxTab.References;
			tabReferences.ImageKey = Images16.SeeAlso.Key;

			tabSearchResult.Tag = ToolboxTab.SearchResult;
			tabSearchResult.ImageKey = Images16.PlaceOfDiscovery.Key;
			
			tabStampFields.Tag = ToolboxTab.StampFields;
			tabStampFields.ImageKey = Images16.TabFields.Key;

			tabMagnets.Tag = ToolboxTab.Magnets;
			tabMagnets.ImageKey = Images16.TabMagnets.Key;
			
			tabUsers.Tag = ToolboxTab.Users;
			tabUsers.ImageKey = Images16.Groups.Key;

			tabSearch.Tag = ToolboxTab.SearchTerm;
			tabSearch.ImageKey = Images16.Find.Key;

			tabStampDesign.Tag = ToolboxTab.StampDesign;
			tabStampDesign.ImageKey = Images16.RubberstampWhite.Key;

			tabEmailAddresses.Tag = ToolboxTab.EmailAddresses;
			tabEmailAddresses.ImageKey = Images16.AutoMailImport.Key;

			tabClickFinderSettings.Tag = ToolboxTab.ClickFinderSettings;
			tabClickFinderSettings.ImageKey = Images16.TabFields.Key;

			tabActions.Tag = ToolboxTab.Actions;
			tabActions.ImageKey = Images16.Settings.Key;
			// Double-clicking any point of the actions list opens the stamp action editor.
			lvActions.MouseDoubleClick += (sender, args) => EditStampAction();

			tabInputSupport.Tag = ToolboxTab.InputSupport;
			tabInputSupport.ImageKey = Images16.InputSupport.Key;

			// Both black/white list combo boxes get the same two choices: a default
			// BlackWhiteListBehaviour and one with Value set to true.
			usersBlackOrWhiteListComboBox.Items.Add(new BlackWhiteListBehaviour());
			usersBlackOrWhiteListComboBox.Items.Add(new BlackWhiteListBehaviour { Value = true });

			magnetsBlackOrWhiteListComboBox.Items.Add(new BlackWhiteListBehaviour());
			magnetsBlackOrWhiteListComboBox.Items.Add(new BlackWhiteListBehaviour { Value = true });

			// A separate 16x16 list holds the three icons for the action rows in lvActions.
			var stampFormatImgList = new ImageList
			{
				ColorDepth = ColorDepth.Depth32Bit,
					ImageSize = new Size(16, 16),
					TransparentColor = Color.White
			};

			stampFormatImgList.Add( Images16.WebLink );
			stampFormatImgList.Add( Images16.EmailAction );
			stampFormatImgList.Add( Images16.FileExport );

			// The designer list is disposed before this list takes its place, as with lvProps
			// above.
			lvActions.SmallImageList.TryDispose();
			lvActions.SmallImageList = stampFormatImgList;

			// The favorites event may be raised off the UI thread, so the handler runs through
			// InvokeAction. It refreshes the star only when an item is shown and the button is
			// visible, asking the dashboard again whether that item's id is a favorite.
			Dashboard.Instance.FavoritesChanged += (sender, args) => this.InvokeAction(() =>
			{
				if( Content != null && favButton.Visible )
				{
					SetFavButton( Dashboard.Instance.IsFavorite( Content.Id ) );
				}
			}, false );
		}

		/// <summary>
		/// Sets the button, menu and status images, then applies padding, localized strings and the
		/// width baseline. It subscribes to the global rename and icon events last.
		/// </summary>
		private void ToolboxControlLoad(object sender, EventArgs e)
		{
			viewMenuButton.Image = Images16.WindowsViewSettings.Image;
			embeddedViewMenuItem.Image = Images16.Embedded.Image;
			dockedViewMenuItem.Image = Images16.Dock.Image;
			standAloneViewMenuItem.Image = Images16.Undock.Image;
			linkedContentImage.Image = Images16.ItemRefDown.Image;
			versionImage.Image = Images16.History.Image;
			statusImage.Image = Images16.Process.Image;
			errorImage.Image = Images16.TabMailSettings.Image;
			visibilityStatusImage.Image = Images16.Trash.Image;

			// The right padding equals the system's vertical scrollbar width, so the
			// linked-content table keeps room for a scrollbar.
			linkedContents.Padding = new Padding(0, 0, SystemInformation.VerticalScrollBarWidth, 0);
			SetResourceStrings();
			// Saves the width at load time as the starting value for later size comparisons.
			_oldWidth = Width;

			// These handlers are attached only once the control loads, not in the constructor, and
			// they hear changes to any content item, not only the one shown.
			ContentEventHolder.AnyNameChanged += AnyNameChanged;
			ContentEventHolder.AnyIconChanged += AnyIconChanged;
		}
	}
}
