/*
 * Shows a header (icon, title, close button) above a content data view of search or task results,
 * with a search-info panel in the same area. Selection events in the view go to ShowContent, which
 * chooses a toolbox item, rebuilds the context menu for it and shows it in the main form's
 * toolbox. Double-click or Enter opens a single selected row according to its content type.
 * Callers set Context and call ShowData to supply the default toolbox item, an optional
 * content-source factory and a condition before rows are refreshed. Context-menu items whose title
 * or icon can change are tracked under a lock and unhooked whenever the menu is rebuilt.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using LanbeVo;
using GarleVia;
using Torvivia.WindowsClient.TorviviaServiceReference;
using ZALVITRO.FormsUtilities;
using ZALVITRO.FormsUtilities.Controls;
using ZALVITRO.Utilities;
using static Torvivia.WindowsClient.Cache;
using JetBrains.ReSharper.Annotations;
using LorvoMex;
using Action=System.Action;
using ContentType=GarleVia.ContentType;
using Timer=System.Windows.Forms.Timer;

namespace Torvivia.WindowsClient
{
	public class MainContentControl : UserControl
	{
		/// <summary>
		/// Context decides whether view-type changes are saved to settings and whether
		/// ClearResultListView clears the rows.
		/// </summary>
		public enum ContentContext { Search, Task }
		public MainContentControl.ContentContext Context;

		private readonly object _contextMenuItemSync = new object();
		/// <summary>
		/// Maps the key returned by SetImageAndNameChangedEvents to its menu item, so the title and
		/// icon callbacks can find the item by id; every access holds _contextMenuItemSync.
		/// </summary>
		private readonly Dictionary<Guid, ToolStripItem> _listViewContexMenuItemsWithChangeableImage =
			new Dictionary<Guid, ToolStripItem>(GuidComparer.Instance);

		private EventHandler _closeClicked;
		private IToolboxItem _defaultToolboxItem;
		private ContentSourceCreator _contentSourceCreator;
		private Condition _condition;
		/// <summary>
		/// The item last pushed to the toolbox; when directClick is false, ShowContent acts only
		/// while the toolbox still shows this item.
		/// </summary>
		private IToolboxItem _lastShownContent;

		private IContainer components;
		private TableLayoutPanel headerPanel;
		private PictureBox headerPicture;
		private SolidLabel headerLabel;
		public TorviviaContentDataView ContentDataView;
		private ContextMenuStrip contextMenuStrip;
		private Panel searchInfoPanel;
		private TorviviaLinkLabel moreSearchInfo;
		private WrapLabel searchInfoLabel;
		private TorviviaCloseButton closeIcon;

		[PublicAPI]
		public bool SearchInfoVisible
		{
			get { return searchInfoPanel.Visible; }
			set { searchInfoPanel.Visible = value; }
		}

		public event EventHandler CloseClicked
		{
			add { _closeClicked += value; }
			remove { _closeClicked -= value; }
		}

		/// <summary>
		/// Sort field and direction come from the view's current branch columns rather than from a
		/// field of this control.
		/// </summary>
		public Guid SortField { get { return ContentDataView.BranchColumns.SortedPropDefId; } }
		public bool SortDescending { get { return ContentDataView.BranchColumns.Descending; } }

		public MainContentControl()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Runs when the view loads: installs the format provider, rebuilds the columns and loads
		/// the localized info texts.
		/// </summary>
		private void SearchResultLoad(object sender, EventArgs e)
		{
			ContentDataView.FormatProvider = new TorviviaContentFormatProvider();
			ContentDataView.RefreshColumns(null, false);
			SetResourceStrings();
		}

		private void SetResourceStrings()
		{
			searchInfoLabel.Text = ResourceStrings.Get("Search.SearchInfoText");
			moreSearchInfo.Text = ResourceStrings.Get("Search.MoreSearchInfoText");
		}

		public void SetHeaderInfo(string title, Image image)
		{
			headerLabel.Text = title;
			headerPicture.Image = image;
		}

		/// <summary>
		/// A drag starts only when every selected row has the same content type; a mixed selection
		/// returns without dragging, and types other than Content and User do nothing.
		/// </summary>
		private void SearchResultItemDrag(object sender, ItemDragEventArgs e)
		{
			var contents = ContentDataView.SelectedRows<TorviviaContent>();
			var type = default(ContentType);
			foreach (var content in contents)
			{
				if (type == default(ContentType))
					type = content.ContentType;
				else if (type != content.ContentType)
					return;
			}

			switch (type)
			{
				case ContentType.Content:
					var filesToFileDataObject = new List<VirtualFileDataObject.FileDescriptor>();
					foreach (var content in contents)
					{
						// The id is copied into a local so that each StreamContents lambda saves
						// its own row's file when the drop target asks for the data.
						var contentId = content.Id;
						filesToFileDataObject.Add(
							new VirtualFileDataObject.FileDescriptor
							{
								Name = Names.GetContentName(contentId, null, "Name.System"),
								Length = content.FileLength,
								ChangeTimeUtc = content.FileChangeDate,
								StreamContents = stream => TorviviaContent.SaveFileToStream(
									stream, contentId, Names.GetContentName(contentId, null, "Name.System"), false)
							});
					}
					var filesDataObject = new VirtualFileDataObject();
					filesDataObject.SetData(filesToFileDataObject.ToArray());

					DoDragDrop(filesDataObject, DragDropEffects.Copy);
					break;
				case ContentType.User:
					// User rows are dragged as the selected row array with a Link effect instead
					// of as files.
					DoDragDrop(contents, DragDropEffects.Link);
					break;
			}
		}

		private void SearchResultViewTypeChanged(object sender, EventArgs e)
		{
			// Only the search context stores the chosen view type in the client settings.
			if (Context == ContentContext.Search)
				TorviviaClientSettings.SearchDataViewType = ContentDataView.ViewType;
		}

		private void SearchResultMouseDoubleClick(object sender, MouseEventArgs e)
		{
			if (e.Button == MouseButtons.Left)
				OpenContent();
		}

		private void SearchResultEnterKeyPressed(object sender, EventArgs e)
		{
			OpenContent();
		}

		private void SearchResultColumnSelected(object sender, DataViewColumnSelectedEventArgs e)
		{
			// A column selection rebuilds the context menu from the branch columns, shows the
			// branch in the toolbox and returns focus to the view.
			var branch = ContentDataView.BranchColumns;
			if (branch == null)
				return;

			ClearContextMenuItems();
			WinformsTools.CreateContextMenu(branch, contextMenuStrip, setMenuItemChangedEvent: SetMenuItemChangedEvent);
			Program.MainForm.Toolbox.Show(branch);
			ContentDataView.Focus();
		}

		private void SearchResultReSelectSelectedItem(object sender, EventArgs e)
		{
			ShowContent(true);
		}

		private void SearchResultSelectionChanged(object sender, DataViewSelectionChangedEventArgs e)
		{
			ShowContent(e.Direct);
		}

		private void SearchResultClickedAtEmptyArea(object sender, EventArgs e)
		{
			ShowContent(true);
		}

		private void OpenContent()
		{
			var selectedContents = ContentDataView.SelectedRows<TorviviaContent>();
			var count = selectedContents.Length;
			// Opening needs exactly one selected row; zero or several rows do nothing.
			if (count != 1)
				return;
			var content = selectedContents[0];

			switch (content.ContentType)
			{
				case ContentType.Group:
					GroupControl.ShowGroup(content.Id);
					break;
				case ContentType.Content:
					// With preview enabled, the content source comes from the factory given to
					// ShowData, or is null if none was given.
					if (TorviviaClientSettings.OpenContentWithPreview)
						content.ViewPreview(_contentSourceCreator == null ? null : _contentSourceCreator(content.Id));
					else
						content.View();
					break;
				case ContentType.Magnet:
					GroupControl.ShowGroupWithMagnet(content.GroupId, content.Id);
					break;
				case ContentType.User:
					Program.MainForm.Toolbox.Show(content);
					break;
			}
		}

		private void ShowContent(bool directClick)
		{
			// When directClick is false, the toolbox is left alone unless it still shows the item
			// this control last put there.
			if (!directClick && (_lastShownContent == null
				|| !_lastShownContent.EqualsForToolbox(Program.MainForm.Toolbox.Content)))
				return;

			var selectedContents = ContentDataView.SelectedRows<TorviviaContent>();
			var count = selectedContents.Length;
			IToolboxItem item = null;
			IContentSource source = null;

			// No selection shows the default item given to ShowData.
			if (count == 0)
				item = _defaultToolboxItem;
			else if (count > 1)
			{
				// Several rows that are all trashed content items become a recycle-bin selection
				// of their ids.
				if (Array.TrueForAll(selectedContents, c => c.VisibilityStatus == VisibilityStatus.Trashed && c.IsContent))
					item = new RecycleBinSelection(selectedContents.ToIds());
				else
				{
					var type = default(ContentType);
					foreach (var content in selectedContents)
					{
						if (type == default(ContentType))
							type = content.ContentType;
						else if (type != content.ContentType)
							return;
					}

					switch (type)
					{
						case ContentType.User:
						case ContentType.Content:
							if (type == ContentType.Content)
							{
								// Contents from one group become that group's selection; for
								// example, rows in groups A, A give A's selection, while A, B
								// reset groupId to empty, so the default item is shown.
								var groupId = Guid.Empty;
								foreach (var content in selectedContents)
									if (groupId.IsEmpty())
										groupId = content.GroupId;
									else if (groupId != content.GroupId)
									{
										groupId = Guid.Empty;
										break;
									}
								if (groupId.IsEmpty())
									item = _defaultToolboxItem;
								else
								{
									var selection = GroupContentSelection.Get(groupId);
									selection.SetContents(selectedContents);
									item = selection;
								}
							}
							else if (!Program.MainForm.Toolbox.ShowsMembersTab)
								item = new ContactCollection(selectedContents.Select(contact => Contacts.GetUser(contact.Id)).ToArray());
							break;
					}
				}
			}
			else
			{
				var content = selectedContents[0];
				switch (content.ContentType)
				{
					case ContentType.Group:
						item = content as TorviviaGroup;
						break;
					case ContentType.User:
						item = content as TorviviaUser;
						break;
					case ContentType.Content:
						// A single content row is reloaded through GetContentById and paired with
						// its content source, if a factory exists.
						item = GetContentById(content);
						if (_contentSourceCreator != null)
							source = _contentSourceCreator(content.Id);
						break;
					case ContentType.Magnet:
						item = content as TorviviaMagnet;
						break;
				}
			}

			// A null item, from an unhandled type or a failed cast, keeps the previous menu and
			// toolbox state.
			if (item != null)
			{
				_lastShownContent = item;
				ClearContextMenuItems();
				WinformsTools.CreateContextMenu(item, contextMenuStrip, setMenuItemChangedEvent: SetMenuItemChangedEvent, source: source);
				// The condition is passed only when the item is a TorviviaContent.
				Program.MainForm.Toolbox.Show(item, (item as TorviviaContent != null) ? _condition : null, true, ToolboxTab.None, false, source);
			}
		}

		private static TorviviaContent GetContentById(TorviviaContent searchRow)
		{
			// Looks in the group control first and asks the service only when that returns null.
			var content = GroupControl.GetContentById(searchRow.GroupId, searchRow.Id);
			if (content == null)
			{
				GetContentByIdsResponse response;
				try
				{
					response = ServiceClient.TorviviaServiceClient.GetContentByIds(
						new GetContentByIdsArg(new[] { searchRow.Id }));
				}
				catch
				{
					// Any service exception gives null, so the caller shows nothing.
					return null;
				}
				// Only a successful response with exactly one content is used; any other result
				// returns null.
				if (response.Result == GetContentByIdsResult.Successfully && response.Contents.Length == 1)
					content = response.Contents[0];
			}
			return content;
		}

		private void ClearContextMenuItems()
		{
			lock (_contextMenuItemSync)
			{
				// Change events are unhooked before the items are cleared so the callbacks no
				// longer reach removed menu items.
				foreach (var item in _listViewContexMenuItemsWithChangeableImage.Values)
					((ContentMenuDef) item.Tag).RemoveImageAndNameChangedEvents(UpdateListViewContextMenuItemTitle,
																				UpdateListViewContextMenuItemIcon);
				_listViewContexMenuItemsWithChangeableImage.Clear();
				contextMenuStrip.Items.Clear();
			}
		}

		/// <summary>
		/// Passed to CreateContextMenu for each menu item; an empty key means the item is not
		/// tracked, otherwise Tag keeps the definition for the update handlers to read.
		/// </summary>
		private void SetMenuItemChangedEvent(ContentMenuDef md, ToolStripItem menuItem)
		{
			lock (_contextMenuItemSync)
			{
				var key = md.SetImageAndNameChangedEvents(UpdateListViewContextMenuItemTitle, UpdateListViewContextMenuItemIcon);
				if (key.IsEmpty())
					return;

				menuItem.Tag = md;
				_listViewContexMenuItemsWithChangeableImage[key] = menuItem;
			}
		}

		/// <summary>
		/// Ids that are no longer tracked, for example after the menu was cleared, are ignored.
		/// </summary>
		private void UpdateListViewContextMenuItemTitle(Guid id)
		{
			lock (_contextMenuItemSync)
			{
				ToolStripItem item;
				if (_listViewContexMenuItemsWithChangeableImage.TryGetValue(id, out item))
					item.Text = ((ContentMenuDef)item.Tag).Title;
			}
		}
		private void UpdateListViewContextMenuItemIcon(Guid id)
		{
			lock (_contextMenuItemSync)
			{
				ToolStripItem item;
				if (_listViewContexMenuItemsWithChangeableImage.TryGetValue(id, out item))
					item.Image = ((ContentMenuDef)item.Tag).Image16.Image;
			}
		}

		/// <summary>
		/// The values are stored before the refresh so that later selection handlers use them; the
		/// info panel is hidden so the rows are visible.
		/// </summary>
		public void ShowData(IToolboxItem defaultToolboxItem, ContentSourceCreator contentSourceCreator = null,
			Condition condition = null)
		{
			_defaultToolboxItem = defaultToolboxItem;
			_contentSourceCreator = contentSourceCreator;
			_condition = condition;
			SearchInfoVisible = false;
			ContentDataView.RefreshDisplay(updateCount: true, scrollToFirstRow: true);
		}

		public void ClearResultListView()
		{
			// Only in the search context does clearing show the info panel and empty the rows;
			// otherwise the panel is hidden and the rows stay.
			SearchInfoVisible = Context == ContentContext.Search;
			if (Context != ContentContext.Search)
				return;

			ContentDataView.ClearDataRows(resetScroll: true);
			// MaxItemCount is reset to 0 together with the rows.
			ContentDataView.MaxItemCount = 0;
		}

		private void MoreSearchInfoLinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			Tools.ShowHelp(ResourceStrings.Get("Link.ManualSearch"));
		}

		private void ContentDataViewSortChanged(object sender, DataViewSortChangedEventArgs e)
		{
			// A new sort order reloads the rows and scrolls back to the first one.
			ContentDataView.RefreshDisplay(updateCount: true, scrollToFirstRow: true);
		}

		public void UpdateItems(Guid[] ids)
		{
			ContentDataView.UpdateContents(ids);
		}

		private void CloseIconClick(object sender, EventArgs e)
		{
			// Raises CloseClicked with this control as the sender.
			_closeClicked.InvokeEvent(this);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
				components.Dispose();
			base.Dispose(disposing);
		}

		/// <summary>
		/// Lays out a 54-pixel header above the view and info panel, which share the area at (0,54)
		/// sized 787x477; the info panel is added to Controls first, so it covers the view when
		/// visible.
		/// </summary>
		private void InitializeComponent()
		{
			components = new Container();
			headerPanel = new TableLayoutPanel();
			closeIcon = new TorviviaCloseButton();
			headerPicture = new PictureBox();
			headerLabel = new SolidLabel();
			ContentDataView = new TorviviaContentDataView(components);
			contextMenuStrip = new ContextMenuStrip(components);
			searchInfoPanel = new Panel();
			moreSearchInfo = new TorviviaLinkLabel();
			searchInfoLabel = new WrapLabel();
			headerPanel.SuspendLayout();
			((ISupportInitialize)closeIcon).BeginInit();
			((ISupportInitialize)headerPicture).BeginInit();
			searchInfoPanel.SuspendLayout();
			SuspendLayout();
			// 
			// headerPanel
			// 
			headerPanel.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			headerPanel.BackColor = Color.FromArgb(240, 240, 240);
			headerPanel.ColumnCount = 3;
			headerPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 48F));
			headerPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
			headerPanel.ColumnStyles.Add(new ColumnStyle());
			headerPanel.Controls.Add(closeIcon, 2, 0);
			headerPanel.Controls.Add(headerPicture, 0, 0);
			headerPanel.Controls.Add(headerLabel, 1, 0);
			headerPanel.GrowStyle = TableLayoutPanelGrowStyle.FixedSize;
			headerPanel.Location = new Point(0, 0);
			headerPanel.Name = "headerPanel";
			headerPanel.RowCount = 1;
			headerPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
			headerPanel.Size = new Size(787, 54);
			headerPanel.TabIndex = 5;
			// 
			// closeIcon
			// 
			closeIcon.Dark = true;
			closeIcon.Location = new Point(769, 10);
			closeIcon.Margin = new Padding(3, 10, 0, 3);
			closeIcon.Name = "closeIcon";
			closeIcon.Size = new Size(18, 18);
			closeIcon.TabIndex = 2;
			closeIcon.TabStop = false;
			closeIcon.Click += new EventHandler(CloseIconClick);
			// 
			// headerPicture
			// 
			headerPicture.Image = DefaultImage32.SearchBoxSearch;
			headerPicture.Location = new Point(10, 11);
			headerPicture.Margin = new Padding(10, 11, 3, 3);
			headerPicture.Name = "headerPicture";
			headerPicture.Size = new Size(32, 32);
			headerPicture.TabIndex = 0;
			headerPicture.TabStop = false;
			// 
			// headerLabel
			// 
			headerLabel.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			headerLabel.Font = new Font("Microsoft Sans Serif", 15.75F);
			headerLabel.Location = new Point(51, 15);
			headerLabel.Margin = new Padding(3, 15, 8, 0);
			headerLabel.Name = "headerLabel";
			headerLabel.Size = new Size(707, 36);
			headerLabel.TabIndex = 1;
			headerLabel.Text = "Suchergebnis";
			// 
			// ContentDataView
			// 
			ContentDataView.AcquireRows = null;
			ContentDataView.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			ContentDataView.BackColor = Color.Transparent;
			ContentDataView.ContextMenuStrip = contextMenuStrip;
			ContentDataView.Location = new Point(0, 54);
			ContentDataView.Name = "ContentDataView";
			ContentDataView.ReadonlyColumns = true;
			ContentDataView.Size = new Size(787, 477);
			ContentDataView.TabIndex = 10;
			ContentDataView.ItemDrag += new EventHandler<ItemDragEventArgs>(SearchResultItemDrag);
			ContentDataView.SelectionChanged += new EventHandler<DataViewSelectionChangedEventArgs>(SearchResultSelectionChanged);
			ContentDataView.ReSelectSelectedItem += new EventHandler(SearchResultReSelectSelectedItem);
			ContentDataView.ClickedAtEmptyArea += new EventHandler(SearchResultClickedAtEmptyArea);
			ContentDataView.ColumnSelected += new EventHandler<DataViewColumnSelectedEventArgs>(SearchResultColumnSelected);
			ContentDataView.SortChanged += new EventHandler<DataViewSortChangedEventArgs>(ContentDataViewSortChanged);
			ContentDataView.ViewTypeChanged += new EventHandler(SearchResultViewTypeChanged);
			ContentDataView.EnterKeyPressed += new EventHandler(SearchResultEnterKeyPressed);
			ContentDataView.Load += new EventHandler(SearchResultLoad);
			ContentDataView.MouseDoubleClick += new MouseEventHandler(SearchResultMouseDoubleClick);
			// 
			// contextMenuStrip
			// 
			contextMenuStrip.Name = "contextMenuStrip";
			contextMenuStrip.Size = new Size(61, 4);
			// 
			// searchInfoPanel
			// 
			searchInfoPanel.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			searchInfoPanel.BackColor = Color.White;
			searchInfoPanel.ContextMenuStrip = contextMenuStrip;
			searchInfoPanel.Controls.Add(moreSearchInfo);
			searchInfoPanel.Controls.Add(searchInfoLabel);
			searchInfoPanel.Location = new Point(0, 54);
			searchInfoPanel.Name = "searchInfoPanel";
			searchInfoPanel.Size = new Size(787, 477);
			searchInfoPanel.TabIndex = 11;
			searchInfoPanel.Visible = false;
			// 
			// moreSearchInfo
			// 
			moreSearchInfo.Dock = DockStyle.Bottom;
			moreSearchInfo.Location = new Point(0, 459);
			moreSearchInfo.Name = "moreSearchInfo";
			moreSearchInfo.Padding = new Padding(5, 0, 0, 5);
			moreSearchInfo.Size = new Size(102, 18);
			moreSearchInfo.TabIndex = 1;
			moreSearchInfo.Text = "torviviaLinkLabel1";
			moreSearchInfo.LinkClicked += new LinkLabelLinkClickedEventHandler(MoreSearchInfoLinkClicked);
			// 
			// searchInfoLabel
			// 
			searchInfoLabel.Dock = DockStyle.Fill;
			searchInfoLabel.ForeColor = Color.Gray;
			searchInfoLabel.Location = new Point(0, 0);
			searchInfoLabel.Name = "searchInfoLabel";
			searchInfoLabel.Padding = new Padding(5, 10, 5, 0);
			searchInfoLabel.Size = new Size(787, 23);
			searchInfoLabel.TabIndex = 0;
			searchInfoLabel.Text = "wrapLabel1";
			// 
			// MainContentControl
			// 
			AutoScaleDimensions = new SizeF(6F, 13F);
			AutoScaleMode = AutoScaleMode.Font;
			Controls.Add(searchInfoPanel);
			Controls.Add(ContentDataView);
			Controls.Add(headerPanel);
			Name = "MainContentControl";
			Size = new Size(787, 531);
			headerPanel.ResumeLayout(false);
			((ISupportInitialize)closeIcon).EndInit();
			((ISupportInitialize)headerPicture).EndInit();
			searchInfoPanel.ResumeLayout(false);
			searchInfoPanel.PerformLayout();
			ResumeLayout(false);
		}
	}
}
