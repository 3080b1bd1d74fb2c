/*
 * Drives the content list of a group panel. It answers drag-over and drag-start for the list,
 * keeps the toolbox and context menu in step with the selection, and serves the list's pages from
 * one of four row sources chosen by the selected tree area. ShowContent stores the area, magnet
 * and condition in fields and marshals ShowContentDataView to the UI thread; that method installs
 * the matching Get…Content method as AcquireRows, and each of those sets MaxItemCount whenever it
 * returns a page. The name and icon handlers run on the UI thread through InvokeAction; the magnet
 * and stamp handlers take _nodesSync and the menu handlers take the menu locks. ShowGroup fills
 * the header and nodes and hands the control to the main form, and Close unsubscribes the handlers
 * and disposes it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Drawing.Design;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.ServiceModel;
using System.Windows.Forms;

using Torvivia.WindowsClient.TorviviaServiceReference;

using LanbeVo;
using GarleVia;

using ZALVITRO.Utilities;
using ZALVITRO.FormsUtilities;

namespace Torvivia.WindowsClient
{
	public sealed partial class GroupControl : UserControl
	{
		#region Overrideden

		#region ContentsDataViewEnterAndOver

		/// <summary>
		/// Выполняет обновление работоспособности функции перетаскивания.
		/// </summary>
		private void ContentsDataViewEnterAndOver(object sender, DragEventArgs e)
		{
			// With no tree node selected, the drop target falls back to _contentNode, so a drop on
			// the bare list still has an area to judge by.
			var selectedNode = (GroupControlNode)treeView.SelectedNode ?? _contentNode;
			// A drop is judged only for a known area ordered at or before ClickFinder in NodeArea,
			// and only for users who are editors of this group; everything else falls through to
			// None at the end.
			if (selectedNode != null && selectedNode.NodeArea <= NodeArea.ClickFinder && Groups.Instance.IsEditor(_groupId))
			{
				// Files from the file system are accepted only in areas ordered at or before
				// Content, and the effect is narrowed by AllowedEffect so the source is never
				// offered an effect it did not allow.
				if (e.Data.GetDataPresent(DataFormats.FileDrop))
				{
					// Copy|Move masked by AllowedEffect: a source that allows only Copy yields
					// Copy, and one that allows only Link yields None.
					e.Effect = selectedNode.NodeArea <= NodeArea.Content
						? (DragDropEffects.Copy | DragDropEffects.Move) & e.AllowedEffect
						: DragDropEffects.None;
					return;
				}
				// These two shell formats are the virtual-file formats. ContentDataViewItemDrag
				// offers them through VirtualFileDataObject, so their presence is how a drag of
				// this client's own rows is recognised.
				const string fileGroupDescriptorFormatName = "FileGroupDescriptorW";
				const string fileContentsFormatName = "FileContents";
				if (e.Data.GetDataPresent(DataFormats.GetFormat(fileGroupDescriptorFormatName).Name) &&
				    e.Data.GetDataPresent(DataFormats.GetFormat(fileContentsFormatName).Name))
				{
					// The dragged rows are read through TorviviaContentClipboard, which
					// ContentDataViewItemDrag keeps alive around DoDragDrop. An empty set, or any
					// item from another group, gives None.
					var content = TorviviaContentClipboard.GetContent();
					if (!content.IsNullOrEmpty() && !Array.Exists(content, c => c.GroupId != _groupId))
					{
						switch (selectedNode.NodeArea)
						{
							// On the clipboard area a drop is a Copy, and only when every item is
							// a normal, already versioned document; one item at version 0 or with
							// another visibility status refuses the whole drop.
							case NodeArea.Clipboard:
								e.Effect = Array.TrueForAll(content,
									c => c.VisibilityStatus == VisibilityStatus.Normal && c.Version > 0) ? DragDropEffects.Copy : DragDropEffects.None;
								return;
						}
						TorviviaContent overContent = null;
						// The row under the mouse decides between dropping on empty space and
						// dropping onto another document.
						IDataRow overRow = contentDataView.GetRowAt(e.Location());
						if (overRow != null)
						{
							overContent = overRow as TorviviaContent;
						}
						if (overContent == null)
						{
							// Over empty space, the Desktop area takes a Copy when every item can
							// be checked out. Any other area takes a Move only when the logged-on
							// user has checked out every item; one item checked out by someone
							// else gives None.
							e.Effect = selectedNode.NodeArea == NodeArea.Desktop
								? Array.TrueForAll(content, c => c.CanCheckOut())
									? DragDropEffects.Copy
									: DragDropEffects.None
								: Array.TrueForAll(content, c => c.CheckedOutById == LogonDialog.AuthenticatedUserId)
									? DragDropEffects.Move
									: DragDropEffects.None;
							return;
						}
						// Over a row that is not part of the current selection, outside the
						// Desktop area, the drop becomes a Link, and only when every item is a
						// normal, versioned document. Over a selected row, or over any row on the
						// Desktop, the drop falls through to None.
						if (selectedNode.NodeArea != NodeArea.Desktop && !contentDataView.IsSelected(overRow.RowId))
						{
							e.Effect = Array.TrueForAll(content,
								c => c.Version > 0 && c.VisibilityStatus == VisibilityStatus.Normal) ? DragDropEffects.Link : DragDropEffects.None;
							return;
						}
					}
				}
			}
			// Every path that does not return with an effect ends here, so the cursor shows that
			// no drop is possible.
			e.Effect = DragDropEffects.None;
		}

		#endregion

		#region ContentDataViewItemDrag

		/// <summary>
		/// Initiates drag-and-drop operation when user drags a content item.
		/// </summary>
		private void ContentDataViewItemDrag(object sender, ItemDragEventArgs e)
		{
			// Only rows of the view's current selection are dragged; with nothing selected no drag
			// starts.
			var content = contentDataView.SelectedRows<ITorviviaContent>();
			if (content.Length > 0)
			{
				List<VirtualFileDataObject.FileDescriptor> fileDescriptors = new List<VirtualFileDataObject.FileDescriptor>(content.Length);
				// Only rows with IsContent become virtual files. Size and change time come from
				// the checked-out file when its path exists on disk, and otherwise from the stored
				// values. StreamContents is a callback, so no file bytes are written until a drop
				// target asks for them.
				fileDescriptors.AddRange(Array.ConvertAll<ITorviviaContent, VirtualFileDataObject.FileDescriptor>(
					Array.FindAll(content, row => row.IsContent), item =>
						new VirtualFileDataObject.FileDescriptor
						{
							Name = item.Name,
							Length = item.CheckedOutFilePath == null || !File.Exists(item.CheckedOutFilePath)
								? item.FileLength
								: new FileInfo(item.CheckedOutFilePath).Length,
							ChangeTimeUtc = item.CheckedOutFilePath == null || !File.Exists(item.CheckedOutFilePath)
								? item.FileChangeDate
								: new FileInfo(item.CheckedOutFilePath).LastWriteTimeUtc,
							StreamContents = (stream) =>
								item.SaveFileToStream(
									stream,
									item is CheckedOutContent)
						}));
				// A selection made only of rows without IsContent produces no descriptors, and no
				// drag starts.
				if (fileDescriptors.Count > 0)
				{
					// Files are offered smallest first, with an unknown length counted as 0:
					// lengths 500, null and 20 end up in the order null, 20, 500.
					fileDescriptors.Sort((f1, f2) => (f1.Length ?? 0).CompareTo(f2.Length ?? 0));
					var dataObject = new VirtualFileDataObject();
					dataObject.SetData(fileDescriptors.ToArray());
					// The TorviviaContentClipboard scope wraps the whole modal DoDragDrop call.
					// ContentsDataViewEnterAndOver can therefore read the dragged rows while the
					// drag runs, and the scope ends when the drop completes or is cancelled.
					using (new TorviviaContentClipboard(content))
					{
						// All of Copy, Move and Link are allowed, and the drop target's handler
						// picks among them; Scroll lets the target scroll while the mouse hovers.
						DoDragDrop(dataObject, DragDropEffects.Copy
						                       | DragDropEffects.Move
						                       | DragDropEffects.Link
						                       | DragDropEffects.Scroll);
					}
				}
			}
		}

		#endregion

		#region ContentDataViewLoad

		private void ContentDataViewLoad(object sender, EventArgs e)
		{
			// The format provider and the initial branch are set before the first display. The
			// branch starts at the group level with an empty magnet id and the Content area.
			contentDataView.FormatProvider = new TorviviaContentFormatProvider();
			contentDataView.BranchInfo = new BranchInfo(new BranchId(_groupId, default(Guid), null), NodeArea.Content);
			// The list first shows whatever area _nodeArea holds when the view loads.
			ShowContentDataView(_nodeArea);
		}

		#endregion

		#region ContentDataView_ColumnSelected

		private void ContentDataViewColumnSelected(object sender, DataViewColumnSelectedEventArgs e)
		{
			// Without branch columns there is nothing to show in the toolbox or the menu, so the
			// handler does nothing.
			var branchColumns = contentDataView.BranchColumns;
			if (branchColumns == null)
			{
				return;
			}
			// The old context menu items are cleared before the menu is rebuilt from the column
			// settings; the toolbox then shows those settings.
			ClearContentListViewContextMenuItems();
			WinformsTools.CreateContextMenu(branchColumns, contentListViewContextMenu, SetContentListViewContextMenuItemChangedEvent);
			Program.MainForm.Toolbox.Show(branchColumns);
			contentDataView.Focus();
		}

		#endregion

		#region ContentDataView_ColumnResized

		private void ContentDataViewColumnResized(object sender, DataViewColumnResizedEventArgs e)
		{
			var branchColumns = contentDataView.BranchColumns;
			if (branchColumns == null)
			{
				return;
			}
			// The column info is written back after its width changes, so the new width holds even
			// if the indexer hands out a copy.
			var columnInfo = branchColumns.Columns[e.ColumnIndex];
			columnInfo.Width = e.NewWidth;
			branchColumns.Columns[e.ColumnIndex] = columnInfo;
		}

		#endregion

		#region ContentDataView_SelectionChanged(bool directClick)

		/// <summary>
		/// Handles the behavior required by the selection change of content items by user.
		/// </summary>
		/// <param name="directClick"> If <c>true</c> event was cased by SelectionChanged.</param>
		private void ContentDataViewSelectionChanged(bool directClick)
		{
			// The context menu is cleared first; if no toolbox item is found below, it stays empty
			// and the toolbox keeps showing what it showed before.
			ClearContentListViewContextMenuItems();
			IToolboxItem toolBoxItem = null;
			var selectedContents = contentDataView.SelectedRows<ITorviviaContent>();
			if (selectedContents.Length > 0)
			{
				// A single selected row is itself the toolbox item; several rows are wrapped in a
				// selection object that fits the current area.
				if (selectedContents.Length == 1)
				{
					toolBoxItem = selectedContents[0];
				}
				else if (selectedContents.Length > 1)
				{
					switch (_nodeArea)
					{
						case NodeArea.Desktop:
							// On the Desktop the selected rows are wrapped in a new collection on
							// each change.
							toolBoxItem = new CheckedOutContentCollection(_groupId, selectedContents);
							break;
						case NodeArea.Content:
						case NodeArea.ClickFinder:
							// Content and ClickFinder share one selection object per group,
							// obtained by Get and refilled with the current rows. The Clipboard
							// area has its own object of the same kind.
							var gcs = GroupContentSelection.Get(_groupId);
							gcs.SetContents(selectedContents.Cast<ITorviviaContent, TorviviaContent>());
							toolBoxItem = gcs;
							break;
						case NodeArea.Clipboard:
							var gccs = GroupContentClipboardSelection.Get(_groupId);
							gccs.SetContents(selectedContents.Cast<ITorviviaContent, TorviviaContent>());
							toolBoxItem = gccs;
							break;
					}
				}
			}
			else if (directClick ||
			         !(Program.MainForm.Toolbox.Content is BranchColumns))
			{
				// With nothing selected, the item comes from the tree. This happens only on a
				// direct click, or when the toolbox is not showing column settings, so an indirect
				// selection change does not replace the columns shown by
				// ContentDataViewColumnSelected.
				var selectedNode = (GroupControlNode)treeView.SelectedNode;
				if (selectedNode != null)
				{
					// A MainNode outside the Content area supplies its own ToolboxItem.
					var magnetNode = selectedNode as MainNode;
					if (magnetNode != null && selectedNode.NodeArea != NodeArea.Content)
					{
						toolBoxItem = magnetNode.ToolboxItem;
					}
					else if (selectedNode.NodeArea == NodeArea.Content)
					{
						// In the Content area the item is a GroupView for the selected magnet; for
						// a node that is not a MagnetNode, Guid.Empty stands for the whole group.
						MagnetNode node = selectedNode as MagnetNode;
						toolBoxItem = new GroupView(_groupId, node == null ? Guid.Empty : node.Id);
					}
					else if (selectedNode.NodeArea == NodeArea.ClickFinder)
					{
						ConditionNode node = selectedNode as ConditionNode;
						if (node != null)
						{
							// A condition node yields a SearchView built from its editable
							// combined condition and from the branch columns of
							// _currentClickFinderBranchId. Any other node in this area leaves the
							// toolbox as it is.
							toolBoxItem = new SearchView(node.GetEditableCombinedCondition(), GroupId, BranchColumns.Get(true, _currentClickFinderBranchId), true, node.DisplayName);
						}
					}
				}
				else if (_contentNode != null)
				{
					// Without a selected tree node, _contentNode is used under the same rules,
					// with the whole group as the GroupView.
					if (_contentNode.NodeArea != NodeArea.Content)
					{
						toolBoxItem = _contentNode.ToolboxItem;
					}
					else if (_contentNode.NodeArea == NodeArea.Content)
					{
						toolBoxItem = new GroupView(_groupId, Guid.Empty);
					}
				}
			}
			// A found item drives both the rebuilt context menu and the toolbox, and focus returns
			// to the list so keyboard work continues there.
			if (toolBoxItem != null)
			{
				WinformsTools.CreateContextMenu(toolBoxItem, contentListViewContextMenu, SetContentListViewContextMenuItemChangedEvent);
				Program.MainForm.Toolbox.Show(toolBoxItem);
				contentDataView.Focus();
			}
		}

		#endregion

		#region ContentDataViewReSelectSelectedItem

		/// <summary>
		/// Shows selected context provider when toolbox is focused.
		/// </summary>
		private void ContentDataViewReSelectSelectedItem(object sender, EventArgs e)
		{
			var selectedContents = contentDataView.SelectedRows<ITorviviaContent>();
			// Only a single selected row is shown again; a multiple selection is left as the
			// toolbox shows it.
			if (selectedContents.Length == 1)
			{
				Program.MainForm.Toolbox.Show(selectedContents[0]);
			}
		}

		#endregion

		#region ContentDataViewSelectionChanged(object sender, DataViewSelectionChangedEventArgs e)

		private void ContentDataViewSelectionChanged(object sender, DataViewSelectionChangedEventArgs e)
		{
			// e.Direct tells the shared handler whether the user's own action caused the change.
			ContentDataViewSelectionChanged(e.Direct);
		}

		#endregion

		#region ContentDataViewClickedAtEmptyArea

		private void ContentDataViewClickedAtEmptyArea(object sender, EventArgs e)
		{
			// A click on empty space counts as direct, so the selected node's item replaces
			// whatever the toolbox shows.
			ContentDataViewSelectionChanged(true);
		}

		#endregion

		#region ContentDataViewMouseDoubleClick

		/// <summary>
		/// Opens selected content item with the program associated with it.
		/// </summary>
		private void ContentDataViewMouseDoubleClick(object sender, MouseEventArgs e)
		{
			var selectedContents = contentDataView.SelectedRows<ITorviviaContent>();
			if (selectedContents.Length == 1)
			{
				// Only a single selection opens. A TorviviaContent opens as a preview or with its
				// program, depending on the client setting; a CheckedOutContent is always viewed;
				// any other row type does nothing.
				TorviviaContent selectedContent = selectedContents[0] as TorviviaContent;
				if (selectedContent != null)
				{
					if (TorviviaClientSettings.OpenContentWithPreview)
					{
						selectedContent.ViewPreview();
					}
					else
					{
						selectedContent.View();
					}
				}
				else
				{
					CheckedOutContent selectedCheckedOutContent = selectedContents[0] as CheckedOutContent;
					if (selectedCheckedOutContent != null)
					{
						selectedCheckedOutContent.View();
					}
				}
			}
		}

		#endregion

		#region GetClickFinderContent

		/// <summary>
		/// Returns content items according to the <paravmref name="startIndex" /> and <paravmref name="itemCount" /> arguments.
		/// </summary>
		private IDataRow[] GetClickFinderContent(int startIndex, int itemCount)
		{
			// Reads one page of the search results that ShowContentDataView started for this
			// group. The page size goes through LimitToByte before it is sent.
			GetSearchResultsResponse getContentResponse = ServiceClient.TorviviaServiceClient.GetSearchResults(
				new GetSearchResultsArg
					{StartIndex = startIndex, Count = itemCount.LimitToByte(), ForGroupId = _groupId});
			// On failure an empty page is returned and MaxItemCount is left unchanged.
			if (getContentResponse.Result != GetSearchResultsResult.Successfully)
			{
				return Empty<IDataRow>.Array;
			}
			// The service gives no total, so the list grows by a row while pages come back full.
			var found = getContentResponse.FoundContent.GetLength();
			// With startIndex 0 and a page of 50: 50 found gives 51, so the view asks for another
			// page; 12 found gives 12 and the list ends. Zero found never adds the extra row.
			contentDataView.MaxItemCount = startIndex + found + (found >= itemCount.LimitToByte() && found > 0 ? 1 : 0);
			if (getContentResponse.FoundContent.HasValues())
			{
				// Names and icons of the page's items are handed to the cache before the rows are
				// returned, so they are ready when the rows are drawn.
				Cache.ProvideNamesAndIcons(Array.ConvertAll(getContentResponse.FoundContent,
				                                            TorviviaContent.GetContentId));
			}
			return getContentResponse.FoundContent.ToArray(NullOrEmptyConversion.ToEmpty);
		}

		#endregion

		#region GetGroupContent

		/// <summary>
		/// Returns content items according to the <paravmref name="startIndex" /> and <paravmref name="itemCount" /> arguments.
		/// </summary>
		private IDataRow[] GetGroupContent(int startIndex, int itemCount)
		{
			// The view counts rows from 0 and the service from 1: startIndex 0 asks for StartRow
			// 1, and startIndex 100 for StartRow 101.
			int startRow = startIndex + 1;
			ushort count = itemCount.LimitToUShort();
			// Three requests are possible. With an empty magnet id, the group's normal content is
			// fetched with IgnoreMagnetAffinity set to Dynamic. With another magnet id, that
			// magnet's content is fetched with any affinity, and sub-magnet content is dropped
			// unless ShowSubMagnetContents is set. With no magnet id, the visibility follows the
			// area, and in the Content area without sub-magnet contents the IgnoreMagnetAffinity
			// value is Any. All three sort as the view's columns do.
			ServiceClient.GetContentResponse getContentResponse = _selectedMagnetId != null
			                                                      	? (_selectedMagnetId.Value.IsEmpty()
			                                                      	   	? ServiceClient.GetContent(
			                                                      	   	                    	new GetGroupContentArg
			                                                      	   	                    	{
			                                                      	   	                    		GroupId = _groupId,
			                                                      	   	                    		StartRow = startRow,
			                                                      	   	                    		Count = count,
			                                                      	   	                    		VisibilityStatus =
			                                                      	   	                    			VisibilityStatus.
			                                                      	   	                    			Normal,
			                                                      	   	                    		IgnoreMagnetAffinity =
			                                                      	   	                    			MagnetAffinity.
			                                                      	   	                    			Dynamic,
			                                                      	   	                    		Descending =
			                                                      	   	                    			GetGroupContentSortDescending(),
			                                                      	   	                    		SortFieldId =
			                                                      	   	                    			GetGroupContentSortFieldId()
			                                                      	   	                    	})
			                                                      	   	: ServiceClient.GetContent(
			                                                      	   	                    	new GetMagnetContentArg
			                                                      	   	                    	{
			                                                      	   	                    		GroupId = _groupId,
			                                                      	   	                    		StartRow = startRow,
			                                                      	   	                    		Count = count,
			                                                      	   	                    		MagnetId = _selectedMagnetId.Value,
			                                                      	   	                    		IgnoreDynContWithDynChildAffinity
			                                                      	   	                    			=
			                                                      	   	                    			!
			                                                      	   	                    			ShowSubMagnetContents,
			                                                      	   	                    		AffinityType =
			                                                      	   	                    			MagnetAffinity.
			                                                      	   	                    			Any,
			                                                      	   	                    		Descending =
			                                                      	   	                    			GetGroupContentSortDescending(),
			                                                      	   	                    		SortFieldId =
			                                                      	   	                    			GetGroupContentSortFieldId()
			                                                      	   	                    	}))
			                                                      	: ServiceClient.GetContent(new GetGroupContentArg
			                                                      	{
			                                                      		GroupId = _groupId,
			                                                      		StartRow = startRow,
			                                                      		Count = count,
			                                                      		VisibilityStatus = _nodeArea.ToVisibilityStatus(),
			                                                      		IgnoreMagnetAffinity =
			                                                      			_nodeArea == NodeArea.Content && !ShowSubMagnetContents
			                                                      				? MagnetAffinity.Any
			                                                      				: MagnetAffinity.None,
			                                                      		Descending = GetGroupContentSortDescending(),
			                                                      		SortFieldId = GetGroupContentSortFieldId()
			                                                      	});
			// The response can carry a result of either the group or the magnet request, so both
			// success values are accepted.
			if (!getContentResponse.Result.Equals(GetGroupContentResult.Successfully)
			    && !getContentResponse.Result.Equals(GetMagnetContentResult.Successfully))
			{
				return Empty<IDataRow>.Array;
			}
			// Unlike the search, the service reports a total here, so the view gets its exact row
			// count from every page.
			contentDataView.MaxItemCount = (int)getContentResponse.TotalCount;
			if (getContentResponse.Contents.HasValues())
			{
				Cache.ProvideNamesAndIcons(Array.ConvertAll(getContentResponse.Contents,
				                                            TorviviaContent.GetContentId));
			}
			return getContentResponse.Contents.ToArray(NullOrEmptyConversion.ToEmpty);
		}

		/// <summary>
		/// The desktop area lists the group's checked-out and new desktop documents.
		/// </summary>
		private IDataRow[] GetDesktopContent(int startIndex, int itemCount)
		{
			// The repository is refreshed on every page request, so the count and the page reflect
			// the desktop at the time of the call.
			_desktopDataRowRepository.Refresh();
			contentDataView.MaxItemCount = _desktopDataRowRepository.MaxItemCount;
			return _desktopDataRowRepository.Get(startIndex, itemCount);
		}

		#endregion

		#region ShowContent

		/// <summary>
		/// Shows the content in a list view according to the <paravmref name="nodeArea" /> and <paravmref name="magnetId" />
		/// parameters.
		/// </summary>
		/// <param name="nodeArea"> The node area of the content.</param>
		/// <param name="magnetId"> The magnet id of the content.</param>
		/// <param name="condition"> The contition of the content.</param>
		private void ShowContent(NodeArea nodeArea, Guid? magnetId = null, Condition condition = null)
		{
			// The area, magnet and condition are kept in fields because the delayed refresh and
			// the event handlers call ShowContent later without arguments.
			_nodeArea = nodeArea;
			_selectedMagnetId = magnetId;
			_selectedCondition = condition;
			ShowContent(false);
		}

		#endregion

		#region ShowContentDataView

		/// <summary>
		/// Lists the area in the content view: the click finder's search results, or the content
		/// of the group or of the magnet. The row source sets the number of rows when it is asked
		/// for a page.
		/// </summary>
		private void ShowContentDataView(NodeArea nodeArea, Guid? magnetId = null)
		{
			// The click finder lists the result of its selected condition: the search is run here, its
			// pages come from GetClickFinderContent.
			if (nodeArea == NodeArea.ClickFinder && _selectedCondition != null)
				ServiceClient.TorviviaServiceClient.SearchContent(new SearchContentArg { SearchCondition = _selectedCondition, GroupIds = _groupId.WrapInArray(), Count = 1 });
			// AcquireRows is replaced before RefreshDisplay, so the refresh pulls its pages from
			// the source of the new area. Any area other than ClickFinder, Desktop or Clipboard
			// lists group or magnet content.
			contentDataView.AcquireRows = nodeArea == NodeArea.ClickFinder
				? GetClickFinderContent
				: nodeArea == NodeArea.Desktop
				? GetDesktopContent
				: nodeArea == NodeArea.Clipboard
				? GetClipboardContent
				: (Func<int, int, IDataRow[]>)GetGroupContent;
			// A null magnet id becomes the default Guid in the branch id, the same form
			// ContentDataViewLoad uses for the group level.
			contentDataView.RefreshDisplay(new BranchInfo(new BranchId(_groupId, magnetId ?? default(Guid), null), nodeArea));
		}

		/// <summary>
		/// The clipboard area lists the documents on the group's clipboard, which the client holds.
		/// </summary>
		private IDataRow[] GetClipboardContent(int startIndex, int itemCount)
		{
			// The whole clipboard list is read on each page request, and its length becomes the
			// row count.
			var contents = GroupContentClipboard.Get(_groupId).GetContents();
			contentDataView.MaxItemCount = contents.Length;
			// 30 documents asked for with startIndex 20 and itemCount 25 return the 10 documents
			// at positions 20 to 29.
			return contents.Skip(startIndex).Take(itemCount).ToArray<IDataRow>();
		}

		#endregion

		#region ShowContent(bool background)

		/// <summary>
		/// Shows the content in a list view according to the settings of <see cref="GroupControl" />.
		/// </summary>
		/// <param name="background">
		/// if set to <value>true</value> the times of the delayed content refresh are reset.
		/// </param>
		private void ShowContent(bool background = false)
		{
			if (background)
			{
				// Both timestamps are written together under _delayedShowContentSync, so code
				// holding the same lock never sees one reset without the other.
				lock (_delayedShowContentSync)
				{
					_nextShowContentCall = _lastShowContentRequest = DateTime.MaxValue;
				}
			}
			// The delayed refresh's thread and the message thread call this too: the list is the UI thread's.
			this.InvokeAction(ShowContentDataView, _nodeArea, _selectedMagnetId);
		}

		#endregion

		#region OpenContent

		private void OpenContent()
		{
			var selectedContents = contentDataView.SelectedRows<ITorviviaContent>();
			if (selectedContents.Length == 1)
			{
				TorviviaContent selectedContent = selectedContents[0] as TorviviaContent;
				if (selectedContent != null)
				{
					if (TorviviaClientSettings.OpenContentWithPreview)
					{
						selectedContent.ViewPreview();
					}
					else
					{
						selectedContent.View();
					}
				}
				else
				{
					CheckedOutContent selectedCheckedOutContent = selectedContents[0] as CheckedOutContent;
					if (selectedCheckedOutContent != null)
					{
						selectedCheckedOutContent.View();
					}
				}
			}
		}

		#endregion

		#region GetGroupContentSortFieldId

		private Guid GetGroupContentSortFieldId()
		{
			// The sort field and direction are read from the view's column settings, so each page
			// comes back sorted as the column headers show.
			return contentDataView.BranchColumns.SortedPropDefId;
		}

		#endregion

		#region GetGroupContentSortDescending

		private bool GetGroupContentSortDescending()
		{
			return contentDataView.BranchColumns.Descending;
		}

		#endregion

		#endregion

		#region FocusSelectedNode

		/// <summary>
		/// Focuses the currently selected node.
		/// </summary>
		public void FocusSelectedNode()
		{
			// Focus goes to the tree only when it exists and has a selected node.
			if (treeView != null && treeView.SelectedNode != null)
			{
				treeView.Focus();
			}
		}

		#endregion

		#region GroupChanged

		/// <summary>
		/// Called when some group is changed by some user.
		/// </summary>
		private void GroupChanged(Guid groupId)
		{
			// The refresh runs on the UI thread: the desktop, clipboard and stamp nodes are
			// rebuilt first, then the list is reloaded.
			this.InvokeAction(() =>
			{
				SetDesktopNode();
				SetClipboardNode();
				SetStampsManagementNode();
			                  	ShowContent();
			                  });
		}

		#endregion

		#region UpdateUserIcon

		/// <summary>
		/// Called when user icon changed.
		/// </summary>
		private void UpdateUserIcon(Guid id)
		{
			this.InvokeAction(() =>
			                  	{
			                  		// The same image is set on the desktop node's split button,
			                  		// its button and, through a new key, its tree icon.
			                  		Images16 images16 = Contacts.Me.Image16();
			                  		_desktopNode.SplitButton.Image = images16.Image;
			                  		_desktopNode.Button.Image = images16.Image;
			                  		string imageKey;
			                  		using (treeView.GetUpdateSuspender())
			                  		{
			                  			// Each change adds the image under a new Guid key, and
			                  			// _imageKeyById records the user's current key. A new key
			                  			// makes the tree pick up the new image instead of one
			                  			// already stored under an existing key.
			                  			imageKey = Guid.NewGuid().ToString();
			                  			_imageKeyById[LogonDialog.AuthenticatedUserId] = imageKey;
			                  			treeView.ImageList.Images.Add(imageKey, images16.Image);
			                  			_desktopNode.ImageKey = imageKey;
			                  			_desktopNode.SelectedImageKey = imageKey;
			                  		}
			                  	});
		}

		#endregion

		#region UpdateGroupName

		/// <summary>
		/// Called when group name changed.
		/// </summary>
		private void UpdateGroupName(Guid id)
		{
			// The group's name is read again from the cache and set on both the header and the
			// control's Text.
			this.InvokeAction(
				() => { headerLabel.Text = Text = Cache.Names.GetGroupName(_groupId); });
		}

		#endregion

		#region UpdateGroupIcon

		/// <summary>
		/// Called when group icon changed.
		/// </summary>
		private void UpdateGroupIcon(Guid id)
		{
			this.InvokeAction(() =>
			                  	{
			                  		// If the cache returns no icon, the header keeps its current
			                  		// image.
			                  		Images32 images = Cache.Icons.Get32(_groupId.ToGroupId(), Images32.Group);
			                  		if (images != null)
			                  		{
			                  			headerIcon.Image = images.Image;
			                  		}
			                  	});
		}

		#endregion

		#region UpdateMagnetName

		/// <summary>
		/// Called when magnet name changed.
		/// </summary>
		private void UpdateMagnetName(Guid id)
		{
			this.InvokeAction(() =>
			                  	{
			                  		MagnetNode magnetNode;
			                  		lock (_nodesSync)
			                  		{
			                  			// The lookup is made under _nodesSync, and a magnet
			                  			// without a node here ends the callback.
			                  			if (!_magnetNodes.TryGetValue(id, out magnetNode))
			                  			{
			                  				return;
			                  			}
			                  			var name = magnetNode.Magnet.Name;
			                  			magnetNode.Text = name;
			                  			// Tool strip items treat a single & as a mnemonic marker,
			                  			// so it is doubled for the buttons; the tree node's text
			                  			// keeps the raw name.
			                  			name = name.Replace("&", "&&");
			                  			magnetNode.SplitButton.Text = name;
			                  			magnetNode.Button.Text = name;
			                  		}
			                  	});
		}

		#endregion

		#region UpdateMagnetIcon

		/// <summary>
		/// Called when magnet icon changed.
		/// </summary>
		private void UpdateMagnetIcon(Guid id)
		{
			this.InvokeAction(() =>
			                  	{
			                  		MagnetNode magnetNode;
			                  		lock (_nodesSync)
			                  		{
			                  			using (treeView.GetUpdateSuspender())
			                  			{
			                  				//both lines below have to be in the try/catch/finally because of treeView.GetUpdateSuspender() which has to be emitted also at positive at negative situation
			                  				if (!_magnetNodes.TryGetValue(id, out magnetNode))
			                  				{
			                  					return;
			                  				}

			                  				TorviviaMagnet magnet = magnetNode.Magnet;
			                  				Images16 images16 = magnet.Image16();
			                  				// As for the user icon, each change adds the image
			                  				// under a new key, and the magnet's id now maps to
			                  				// that key.
			                  				string imageKey = Guid.NewGuid().ToString();
			                  				_imageKeyById[magnet.Id] = imageKey;
			                  				treeView.ImageList.Images.Add(imageKey, images16.Image);
			                  				magnetNode.ImageKey = imageKey;
			                  				magnetNode.SelectedImageKey = imageKey;
			                  				magnetNode.SplitButton.Image = images16.Image;
			                  				magnetNode.Button.Image = images16.Image;
			                  			}
			                  		}
			                  	});
		}

		#endregion

		#region UpdateStampName

		private void UpdateStampName(Guid id)
		{
			this.InvokeAction(() =>
			                  	{
			                  		StampNode stampNode;
			                  		lock (_nodesSync)
			                  		{
			                  			if (!_stampNodes.TryGetValue(id, out stampNode))
			                  			{
			                  				return;
			                  			}
			                  			// A stamp's name comes from the name cache by its id, not
			                  			// from the node.
			                  			var name = Cache.Names.GetStampName(stampNode.Id);
			                  			stampNode.Text = name;
			                  			stampNode.SplitButton.Text = name;
			                  			stampNode.Button.Text = name;
			                  		}
			                  	});
		}

		#endregion

		#region UpdateStampIcon

		private void UpdateStampIcon(Guid id)
		{
			this.InvokeAction(() =>
			                  	{
			                  		StampNode stampNode;
			                  		lock (_nodesSync)
			                  		{
			                  			using (treeView.GetUpdateSuspender())
			                  			{
			                  				//both lines below have to be in the try/catch/finally because of treeView.GetUpdateSuspender() which has to be emitted also at positive at negative situation
			                  				if (!_stampNodes.TryGetValue(id, out stampNode))
			                  				{
			                  					return;
			                  				}
			                  				// Images16.Rubberstamp is passed to the cache as the
			                  				// image to use when the stamp has none of its own.
			                  				var images16 = Cache.Icons.Get16(stampNode.Id.ToStampId(), Images16.Rubberstamp);
			                  				string imageKey = Guid.NewGuid().ToString();
			                  				_imageKeyById[stampNode.Id] = imageKey;
			                  				treeView.ImageList.Images.Add(imageKey, images16.Image);
			                  				stampNode.ImageKey = imageKey;
			                  				stampNode.SelectedImageKey = imageKey;
			                  				stampNode.SplitButton.Image = images16.Image;
			                  				stampNode.Button.Image = images16.Image;
			                  			}
			                  		}
			                  	});
		}

		#endregion

		#region UpdateMenuItemTitle

		/// <summary>
		/// Called when menu item title changed.
		/// </summary>
		private void UpdateMenuItemTitle(Guid id)
		{
			this.InvokeAction(() =>
			                  	{
			                  		ToolStripItem item;
			                  		// The same item id may appear in the list menu and in the tree
			                  		// menu; each dictionary is searched under its own lock. Tag
			                  		// holds the ContentMenuDef whose current Title is applied.
			                  		lock (_contentListViewContextMenuItemSync)
			                  		{
			                  			if (_contentListViewContexMenuItemsWithChangeableImage.TryGetValue(id, out item))
			                  			{
			                  				item.Text = ((ContentMenuDef)item.Tag).Title;
			                  			}
			                  		}
			                  		lock (_treeViewContextMenuItemSync)
			                  		{
			                  			if (_treeViewContexMenuItemsWithChangeableImage.TryGetValue(id, out item))
			                  			{
			                  				item.Text = ((ContentMenuDef)item.Tag).Title;
			                  			}
			                  		}
			                  	});
		}

		#endregion

		#region UpdateMenuItemIcon

		/// <summary>
		/// Called when menu item icon changed.
		/// </summary>
		private void UpdateMenuItemIcon(Guid id)
		{
			this.InvokeAction(() =>
			                  	{
			                  		ToolStripItem item;
			                  		// The icon is refreshed the same way as the title, from
			                  		// ContentMenuDef.Image16 of each menu that holds the item.
			                  		lock (_contentListViewContextMenuItemSync)
			                  		{
			                  			if (_contentListViewContexMenuItemsWithChangeableImage.TryGetValue(id, out item))
			                  			{
			                  				item.Image = ((ContentMenuDef)item.Tag).Image16.Image;
			                  			}
			                  		}
			                  		lock (_treeViewContextMenuItemSync)
			                  		{
			                  			if (_treeViewContexMenuItemsWithChangeableImage.TryGetValue(id, out item))
			                  			{
			                  				item.Image = ((ContentMenuDef)item.Tag).Image16.Image;
			                  			}
			                  		}
			                  	});
		}

		#endregion

		#region OnClipboardContentChanged

		/// <summary>
		/// Called when clipboard content is changed.
		/// </summary>
		private void OnClipboardContentChanged(object sender, EventArgs eventArgs)
		{
			this.InvokeAction(() =>
			                  	{
			                  		var clipboard = GroupContentClipboard.Get(_groupId);
			                  		// The clipboard node's caption is rebuilt from the item count
			                  		// and a key made from the clipboard's content type.
			                  		_clipboardNode.SetText("Clipboard.Caption", clipboard.ContentCount, "MultiSelection." + clipboard.ContentType);
			                  		// The list is reloaded only when the clipboard area is on
			                  		// show.
			                  		if (_nodeArea == NodeArea.Clipboard)
			                  		{
			                  			ShowContent();
			                  		}
			                  	});
		}

		#endregion

		#region ShowGroup

		/// <summary>
		/// Shows this instance of GroupControl by displaying it in Program.MainForm.
		/// </summary>
		/// <param name="showInToolbox">When <c>true</c>, displays the group information in the toolbox.</param>
		private void ShowGroup(bool showInToolbox = true)
		{
			// Layout is suspended while the header, nodes and view type change, so the control
			// lays itself out once at the end.
			using (this.GetLayoutSuspender())
			{
				var groupId = _groupId.ToGroupId();	

				var name = Cache.Names.Get(groupId);
				Text = name;
				headerLabel.Text = name;

				Images32 images = Cache.Icons.Get32(groupId, Images32.Group);
				if (images != null)
				{
					headerIcon.Image = images.Image;
				}

				// The nodes are built before ShowContent so the area the list shows has its node
				// in the tree.
				SetDesktopNode();
				SetClipboardNode();
				SetStampsManagementNode();
				SetNotAssignedContentNode();

				// Assigning the stored view type back runs the setter, which limits it on the
				// Desktop, applies it to the view, saves it and updates the main form's view type.
				ViewType = ViewType;

				// Puts the content in a list view.
				ShowContent(true);
			}

			// Adds the current instance of GroupControl to Program.Mainform
			Program.MainForm.ShowGroup(this, showInToolbox);
		}

		#endregion

		#region Close

		/// <summary>
		/// Closes this instance of GroupControl by removing it from GroupControls.
		/// </summary>
		private void Close()
		{
			// _closing is set before anything else, even when the control is no longer registered.
			_closing = true;

			// If the group was already removed from GroupControls, Close stops here, so a second
			// call does nothing more.
			if (!GroupControls.Remove(_groupId))
			{
				return;
			}

			this.InvokeAction(() =>
			                  	{
			                  		ClearContentListViewContextMenuItems();
			                  		ClearTreeViewContextMenuItems();

			                  		// Every handler registered for this group, its clipboard and
			                  		// the user's icon is removed, so later events no longer reach
			                  		// a disposed control.
			                  		GroupEventHolder.Get(_groupId).GroupChanged -= GroupChanged;
			                  		GroupContentClipboard groupContentClipboard = GroupContentClipboard.Get(_groupId);
			                  		groupContentClipboard.ContentChanged -= OnClipboardContentChanged;
			                  		groupContentClipboard.ClearContents();

			                  		ContentEventHolder.Get(LogonDialog.AuthenticatedUserId).IconChanged -= UpdateUserIcon;

			                  		ContentEventHolder groupEventHolder = ContentEventHolder.Get(_groupId);
			                  		groupEventHolder.NameChanged -= UpdateGroupName;
			                  		groupEventHolder.IconChanged -= UpdateGroupIcon;

			                  		_contentNode.Clear();
			                  		_stampsNode.Clear();
			                  		_fieldsNode.Clear();
			                  		GroupContentClipboard.Get(_groupId).ClearContents();

			                  		// Another open group is shown in the main form in place of
			                  		// this one; when none remain, the main form closes this group.
			                  		if (GroupControls.Count > 0)
			                  		{
			                  			Program.MainForm.ShowGroup(GroupControls.Values.First(), true);
			                  		}
			                  		else
			                  		{
			                  			Program.MainForm.CloseGroup(this);
			                  		}

			                  		// The control is disposed before its cached properties are
			                  		// dropped, and the toolbox then falls back to the group list.
			                  		Dispose();
			                  		PropertiesCache.RemoveGroup(_groupId);

			                  		Program.MainForm.Toolbox.Show(Groups.Instance);
			                  	});
		}

		#endregion

		#region GroupId

		/// <summary>
		/// Gets the id of the group shown by this control.
		/// </summary>
		internal Guid GroupId
		{
			get { return _groupId; }
		}

		#endregion

		#region ViewType

		/// <summary>
		/// Gets or sets the view type of the content list of this group.
		/// </summary>
		private TorviviaContentDataViewType ViewType
		{
			// The view type is stored per group in the client settings and read from there on each
			// access.
			get { return TorviviaClientSettings.GetGroupContentDataViewType(_groupId); }
			set
			{
				// Setting contentDataView.ViewType can lead back into this setter; the flag makes
				// such a nested call return at once, before anything is saved.
				if (_settingViewType)
				{
					return;
				}
				try
				{
					_settingViewType = true;
					if (_nodeArea == NodeArea.Desktop)
					{
						// On the Desktop the view type is capped to the largest type without a
						// preview, and the capped value is the one saved below.
						value = TorviviaContentDataViewType.LimitToLargestNonPreview(value);
					}
					contentDataView.ViewType = value;
				}
				finally
				{
					_settingViewType = false;
				}
				// The setting is saved only after the view has accepted the value and the flag has
				// been cleared in finally.
				TorviviaClientSettings.SetGroupContentDataViewType(_groupId, value);
				Program.MainForm.UpdateMainContentViewType();
			}
		}

		#endregion
	}
}
