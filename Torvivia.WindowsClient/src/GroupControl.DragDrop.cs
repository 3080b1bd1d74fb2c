/*
 * Implements drag and drop for the group tree and the content grid, plus the grid's Enter, copy
 * and delete keys. TreeViewDragEnterAndOver sets the effect shown while dragging from the user's
 * designer or editor rights, the area of the node under the cursor and the data formats present,
 * and expands a node held under the cursor. The two drop handlers repeat similar checks and then
 * act: moving a field into a field group, copying or moving a magnet, importing files, checking
 * documents out or in, filling the group clipboard or attaching documents to a magnet. Documents
 * dragged inside the client are recognised by the FileGroupDescriptorW and FileContents formats
 * but read from TorviviaContentClipboard. Server calls that trash content or attach it to a magnet
 * register message predicates first and remove them if the call fails.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using LanbeVo;
using LorvoMex;
using GarleVia;
using Torvivia.WindowsClient.TorviviaServiceReference;
using Torvivia.WindowsClient.Properties;
using ZALVITRO.FormsUtilities;
using ZALVITRO.FormsUtilities.Controls;
using ZALVITRO.Utilities;

namespace Torvivia.WindowsClient
{
	/// <summary>
	/// A control that displays the content of a group
	/// </summary>
	public sealed partial class GroupControl : UserControl
	{
		#region Methods (9) 

		// Private Methods (9) 
  /// <summary>
  /// Occurs when an object is dragged into the control's bounds.
  /// </summary>
  /// <param name="sender"></param>
  /// <param name="e"></param>
		private void TreeViewDragEnterAndOver(Object sender, DragEventArgs e)
		{
			// A designer counts as an editor here even when IsEditor would return false.
			var designer = Groups.Instance.IsDesigner(_groupId);
			var editor = designer || Groups.Instance.IsEditor(_groupId);
			if (!editor)
			{
				e.Effect = DragDropEffects.None;
				return;
			}
			// Drag coordinates arrive in screen space, so they are converted to tree client
			// coordinates before hit-testing; the cast requires every tree node to be a
			// GroupControlNode.
			var nodeD = (GroupControlNode) treeView.GetNodeAt(treeView.PointToClient(new Point(e.X, e.Y)));
			if (nodeD == null)
			{
				e.Effect = DragDropEffects.None;
				return;
			}
			// Designer-only rules: fields may land only on a field group or the fields root, and
			// magnets only in the content area. A fields-area node that is neither falls through
			// to the general rules below.
			if (designer)
			{
				if (nodeD.NodeArea == NodeArea.Fields)
				{
					if (nodeD is FieldGroupNode || nodeD == _fieldsNode)
					{
						// Over a field group only FieldNode data is accepted; any other payload is
						// refused here without reaching the later checks.
						e.Effect = e.Data.GetDataPresent(typeof (FieldNode)) ? DragDropEffects.Move : DragDropEffects.None;
						return;
					}
				}
				if (nodeD.NodeArea == NodeArea.Content)
				{
					if (e.Data.GetDataPresent(typeof (MagnetNode)))
					{
						// Hover auto-expand: the first event over a new node stores it and a
						// deadline 10,000,000 ticks (one second) ahead. Later events over the same
						// node expand it once that deadline has passed. For example, entering at
						// tick T, an event at T+0.5 s does nothing and one at T+1.2 s expands the
						// node.
						if (_lastDragDropNode == nodeD)
						{
							DateTime d = DateTime.Now;
							if (d.Ticks > _lastDragDropNodeExpandTime)
								nodeD.Expand();
						}
						else
						{
							_lastDragDropNode = nodeD;
							_lastDragDropNodeExpandTime = (DateTime.Now.Ticks + 10000000);
						}
						// KeyState 1 is the left mouse button alone and 9 is the left button with
						// Ctrl, giving move and copy respectively; any other button or modifier
						// combination refuses the drop.
						if (e.KeyState == 1 || e.KeyState == 9)
						{
							var magnetNode = e.Data.GetData(typeof(MagnetNode)) as MagnetNode;
							if (magnetNode != null && magnetNode != nodeD)
							{
								// A plain move onto the magnet's current parent would change
								// nothing, so it is refused, while a Ctrl copy to the same parent
								// is still allowed.
								if (magnetNode.Parent == nodeD && e.KeyState == 1)
								{
									e.Effect = DragDropEffects.None;
									return;
								}
								// Walks up from the target through MagnetNode ancestors. Finding
								// the dragged magnet means the target lies inside it, and a magnet
								// cannot be dropped into its own subtree. The loop ends with null
								// at the first non-magnet parent or the root.
								var parentMagnetNode = nodeD.Parent as MagnetNode;
								while (parentMagnetNode != null)
								{
									if (parentMagnetNode == magnetNode)
										break;
									parentMagnetNode = parentMagnetNode.Parent as MagnetNode;
								}
								if (parentMagnetNode != null)
								{
									e.Effect = DragDropEffects.None;
									return;
								}
								if (e.KeyState == 1)
								{
									// Masking with AllowedEffect yields None when the drag source
									// did not offer Move; TreeViewItemDrag offers both Copy and
									// Move for magnets.
									e.Effect = DragDropEffects.Move & e.AllowedEffect;
									return;
								}
								e.Effect = DragDropEffects.Copy & e.AllowedEffect;
								return;
							}
							e.Effect = DragDropEffects.None;
							return;
						}
						e.Effect = DragDropEffects.None;
						return;
					}
				}
			}
			// This and the later area checks compare NodeArea values numerically, so reordering
			// that enum changes which areas accept drops.
			if (nodeD.NodeArea > NodeArea.Clipboard)
			{
				e.Effect = DragDropEffects.None;
				return;
			}
			// Same one-second auto-expand as above, used for every drag that reaches this point.
			if (_lastDragDropNode == nodeD)
			{
				DateTime d = DateTime.Now;
				if (d.Ticks > _lastDragDropNodeExpandTime)
					nodeD.Expand();
			}
			else
			{
				_lastDragDropNode = nodeD;
				_lastDragDropNodeExpandTime = (DateTime.Now.Ticks + 10000000);
			}
			// Files from outside the client are accepted only on areas not greater than Content,
			// offering whichever of copy and move the source allows.
			if (e.Data.GetDataPresent(DataFormats.FileDrop))
			{
				e.Effect = nodeD.NodeArea > NodeArea.Content ? DragDropEffects.None : (DragDropEffects.Copy | DragDropEffects.Move) & e.AllowedEffect;
				return;
			}
			// FileGroupDescriptorW together with FileContents marks documents dragged from this
			// client. The documents themselves are read from TorviviaContentClipboard, not from
			// the data object.
			if (e.Data.GetDataPresent(DataFormats.GetFormat("FileGroupDescriptorW").Name) && e.Data.GetDataPresent(DataFormats.GetFormat("FileContents").Name))
			{
				ITorviviaContent[] icArray = TorviviaContentClipboard.GetContent();
				// Refused when the clipboard holds nothing or any document belongs to a different
				// group.
				if (!icArray.IsNullOrEmpty() && !Array.Exists(icArray, c=> c.GroupId != _groupId))
				{
					switch (nodeD.NodeArea)
					{
						case NodeArea.Desktop:
							// On the desktop a copy (check-out) is offered only if every document
							// can be checked out.
							e.Effect = Array.TrueForAll(icArray, c=> c.CanCheckOut()) ? DragDropEffects.Copy : DragDropEffects.None;
							return;
						case NodeArea.Clipboard:
							// The group clipboard accepts only visible documents that already have
							// a saved version above zero.
							e.Effect = Array.TrueForAll(icArray, c=> c.VisibilityStatus == VisibilityStatus.Normal && c.Version > 0) ? DragDropEffects.Copy : DragDropEffects.None;
							return;
						default:
							// Elsewhere, when the desktop node is selected and the user has
							// checked out every document, the drop means check-in (Move); onto a
							// magnet, visible content items can be attached (Link).
							if (treeView.SelectedNode == _desktopNode && Array.TrueForAll(icArray, c=> c.CheckedOutById == LogonDialog.AuthenticatedUserId))
								e.Effect = DragDropEffects.Move;
							else if (nodeD is MagnetNode && Array.TrueForAll(icArray, c=> c.IsContent && c.VisibilityStatus == VisibilityStatus.Normal))
								e.Effect = DragDropEffects.Link;
							else
								e.Effect = DragDropEffects.None;
							return;
					}
				}
			}
			// Any other payload, including unknown formats, is refused.
			e.Effect = DragDropEffects.None;
		}

  /// <summary>
  /// Loads the magnets.
  /// </summary>
  /// <param name="tnMagnet">The tn magnet.</param>
		private void LoadMagnets(MagnetNode tnMagnet)
		{
			// Fetches the child magnets of tnMagnet from the service and appends nodes for those
			// not yet in the tree, under a wait cursor.
			using (var wc = new WaitCursor(treeView))
			{
				try
				{
					// The build flag and loading status are set before the server call and reset
					// in finally, so they clear even on an empty response, a failed result or an
					// exception.
					tnMagnet.BuildInProgress = true;
					tnMagnet.SetStatus(GroupControlNode.NodeStatus.LoadingMagnet, this);
					var resp = ServiceClient.GetMagnets(new GetMagnetsArg { GroupId = GroupId, ParentMagnetId = tnMagnet.Id});
					// This early return skips RemoveDummyNode, so any dummy child placed for the
					// expand glyph stays in place.
					if (resp.Result != GetMagnetsResult.Successfully || resp.Magnets.Length <= 0)
						return;
					// Ids of magnet children already present are gathered; BinarySearch below
					// needs this list sorted by Guid's default ordering.
					int count = tnMagnet.Nodes.Count;
					var ids = new List<Guid>();
					for (int index = 0; index < count; ++index)
					{
						if (tnMagnet.Nodes[index] is MagnetNode)
							ids.InsertBinaryIfNotExists(((MagnetNode)tnMagnet.Nodes[index]).Id);
					}
					// Sorted by name, culture-aware and case-insensitive; the new nodes are
					// appended after existing children, so only they are in alphabetical order
					// among themselves.
					List<TorviviaMagnet> magnets = resp.Magnets.OrderBy(m => m.Name, StringComparer.CurrentCultureIgnoreCase).ToList();
					// Node changes run through InvokeAction on the tree's thread, with painting
					// suspended so the tree redraws once for the whole batch.
					treeView.InvokeAction(() =>
					{
						using ((treeView.GetUpdateSuspender()))
						{
							var treeNodes = new List<TreeNode>(resp.Magnets.Length);
							foreach (TorviviaMagnet torviviaMagnet in magnets)
							{
								// A negative BinarySearch result means the magnet has no node yet;
								// magnets already shown keep their existing node untouched.
								if (ids.Count <= 0 || ids.BinarySearch(torviviaMagnet.Id) <= -1)
								{
									var magnetNode = new MagnetNode(torviviaMagnet, GetImageKey(torviviaMagnet.Id, torviviaMagnet.Image16(), null), this);
									// A magnet with children gets a dummy child so the expand
									// glyph appears; its real children are loaded when it is
									// expanded.
									if (torviviaMagnet.HasChilds)
										magnetNode.AddDummyNode();
									treeNodes.Add(magnetNode);
								}
							}
							tnMagnet.Nodes.AddRange(treeNodes.ToArray());
							tnMagnet.RemoveDummyNode();
						}
					}, false);
				}
				finally
				{
					tnMagnet.BuildInProgress = false;
					tnMagnet.SetStatus(GroupControlNode.NodeStatus.None, this);
				}
			}
		}
  /// <summary>
  /// Occurs when the drag-drop operation has completed.
  /// </summary>
  /// <param name="sender"></param>
  /// <param name="e"></param>
		private void TreeViewDragDrop(Object sender, DragEventArgs e)
		{
			if (!(Groups.Instance.IsEditor(_groupId)))
				return;
			var nodeD = (GroupControlNode)treeView.GetNodeAt(treeView.PointToClient(new Point(e.X, e.Y)));
			var fieldNode = e.Data.GetData(typeof(FieldNode)) as FieldNode;
			// Because && binds tighter than ||, areas beyond Clipboard are accepted only when a
			// field node is being dropped.
			if (nodeD == null || nodeD.NodeArea > NodeArea.Clipboard && fieldNode == null)
				return;
			var magnetNode = e.Data.GetData(typeof(MagnetNode)) as MagnetNode;
			// Magnet drops require designer rights, the content area and a target whose
			// ToolboxItem is an IMagnetParent.
			if (magnetNode != null)
			{
				if (!Groups.Instance.IsDesigner(_groupId) || nodeD.NodeArea != NodeArea.Content)
					return;
				var imagnetParent = nodeD.ToolboxItem as IMagnetParent;
				if (imagnetParent == null)
					return;
				// The effect set during hover decides move versus copy: plain drag moves, Ctrl
				// drag copies.
				TorviviaMagnet.CopyMagnets(imagnetParent, e.Effect == DragDropEffects.Move, magnetNode.Magnet);
			}
			if (e.Data.GetDataPresent(DataFormats.FileDrop))
				DropFiles(e.Data.GetData(DataFormats.FileDrop) as string[], nodeD);
			else if (fieldNode != null && nodeD.NodeArea == NodeArea.Fields)
			{
				// The target must be a field group or the fields root; the root sends Guid.Empty
				// as the group id.
				var parentField = nodeD as FieldGroupNode;
				if (parentField == null && nodeD != _fieldsNode)
					return;
				var moveResp = ServiceClient.TorviviaServiceClient.MovePropDefsToPropGroup(new MovePropDefsToPropGroupArg
				{
					PropDefIds = fieldNode.Id.WrapInArray(),
					PropGroupId = parentField == null ? Guid.Empty : parentField.Id,
					GroupId = _groupId
				});
				switch (moveResp.Result)
				{
					case MovePropDefsToPropGroupResult.Successfully:
						// After a successful move the property definition cache and the group
						// stamps are cleared, the toolbox is refreshed and the node is detached
						// from its old parent before being added under the new one.
						Cache.PropertyDefinitions.Clear();
						ClearStamps(GroupId);
						// The node's own copy of the field, which the toolbox and the Edit dialog show, takes the new group.
						((PropertyDefinition)fieldNode.ToolboxItem).PropGroupId = parentField == null ? Guid.Empty : parentField.Id;
						Program.MainForm.Toolbox.Show(fieldNode.ToolboxItem, null, true, ToolboxTab.None, false, null);
						fieldNode.Parent.Nodes.Remove(fieldNode);
						if (parentField == null)
						{
							_fieldsNode.Nodes.Add(fieldNode);
						}
						else
						{
							parentField.Nodes.Add(fieldNode);
						}
						break;
					default:
						// Any other result only shows an error; the tree is left unchanged.
						TorviviaMessageBox.ShowError("MovePropDefsToPropGroupResult.ErrorMovingPropDefsToPropGroup", true);
						break;
				}
			}
			else
			{
				if (e.Data.GetDataPresent(DataFormats.GetFormat("FileGroupDescriptorW").Name) &&
					e.Data.GetDataPresent(DataFormats.GetFormat("FileContents").Name))
				{
					var icArray = TorviviaContentClipboard.GetContent();
					var result = icArray;
					if (result != null && result.Length > 0 && Array.TrueForAll(result, c => c.GroupId == _groupId))
					{
						switch (nodeD.NodeArea)
						{
							case NodeArea.Desktop:
								// The check-out condition is tested again at drop time because the
								// state may have changed since the hover.
								if (!Array.TrueForAll(result, c => c.CanCheckOut()))
									return;
								SelectNode(nodeD, ToolboxTab.None);
								// Names of documents that could not be checked out are listed
								// together in a single warning.
								var errors = TorviviaContent.CheckOut(result).ToNames();
								if (errors.Length > 0)
								{
									TorviviaMessageBox.Show(
										ResourceStrings.Get("DesktopDialog.Message.CouldNotCheckOutFollowingDocuments") +
										Constants.IndentedNewLine + String.Join(Constants.IndentedNewLine, errors),
										MessageBoxIcon.Warning, MessageBoxButtons.OK, MessageBoxDefaultButton.Button1);
								}
								PersonalDesktop.AllContents.Refresh();
								// A single document checked out without errors is opened right
								// away from the refreshed desktop list.
								if (errors.Length <= 0 && result.Length == 1)
								{
									var item = PersonalDesktop.AllContents.GetCheckedOutContent(result[0].Id);
									if (item != null)
										item.View();
								}
								return;
							case NodeArea.Clipboard:
								if (!Array.TrueForAll(result, c => c.VisibilityStatus == VisibilityStatus.Normal && c.Version > 0))
									return;
								// Documents are added to the group clipboard, replacing entries
								// already there; the cast requires each to be a TorviviaContent.
								GroupContentClipboard.Get(_groupId).AddOrReplaceContents(Array.ConvertAll(result, c => (TorviviaContent)c));
								return;
							default:
								// Dragging from the selected desktop node back into the tree
								// checks the documents in and then shows the content node.
								if (treeView.SelectedNode == _desktopNode && Array.TrueForAll(result, c => c.CheckedOutById == LogonDialog.AuthenticatedUserId))
								{
									PersonalDesktop.CheckIn(result);
									SelectNode(_contentNode, ToolboxTab.None);
								}
								else if (nodeD is MagnetNode && Array.TrueForAll(result, c => c.VisibilityStatus == VisibilityStatus.Normal))
								{
									// One message predicate per content id is registered before
									// the server call and kept in a SortedList keyed by that id;
									// on failure every one of them is removed again.
									var ids = result.ToIds();
									var imsgs = new SortedList<Guid, Guid>(ids.Length, GuidComparer.Instance);
									foreach (Guid id in ids)
										imsgs[id] = Program.MainForm.AddMessagePredicate(ItemMessageType.AttachedContentToMagnet, _groupId, id);
									var resp = ServiceClient.TorviviaServiceClient.SetContentMagnetAttachment(new SetContentMagnetAttachmentArg {
										MagnetId = nodeD.Id,
										ContentIds = ids
									});
									switch (resp.Result)
									{
										case SetContentMagnetAttachmentResult.Successfully:
											// Success may be partial: ignored ids are listed by
											// name in a warning, yet references are reset and the
											// toolbox updated for all dragged documents.
											if (resp.IgnoredContentIds.HasValues())
											{
												TorviviaMessageBox.Show(ResourceStrings.Get("ErrorMessage.CouldNotAssignFollowingContentToMagnet") + Constants.IndentedNewLine + String.Join(Constants.IndentedNewLine, Cache.Names.Get(Array.ConvertAll(resp.IgnoredContentIds, SharedExtensions.ToContentId))), MessageBoxIcon.Warning, MessageBoxButtons.OK, MessageBoxDefaultButton.Button1);
											}
											foreach (var content in result.OfType<TorviviaContent>())
											{
												content.ResetReferences();
												Program.MainForm.Toolbox.UpdateReferences(content.Id);
											}
											break;
										default:
											TorviviaMessageBox.ShowError(Program.MainForm, "Error.ErrorSettingContentMagnetAttachment");
											foreach (var id in imsgs.Values)
												Program.MainForm.RemoveMessagePredicate(id);
											break;
									}
								}
								return;
						}
					}
				}
			}
		}
  /// <summary>
  /// Occurs when a drag-and-drop operation is started.
  /// </summary>
  /// <param name="sender"></param>
  /// <param name="e"></param>
		private void TreeViewItemDrag(Object sender, ItemDragEventArgs e)
		{
			// Only designers can start a drag; fields can only be moved, while magnets may be
			// copied or moved, with the choice made by the keys during hover.
			if (!(Groups.Instance.IsDesigner(_groupId)))
				return;
			var fieldNode = e.Item as FieldNode;
			if (fieldNode != null)
			{
				DoDragDrop(fieldNode, DragDropEffects.Move);
				return;
			}
			var magnetNode = e.Item as MagnetNode;
			if (magnetNode != null)
				DoDragDrop(magnetNode, DragDropEffects.Copy | DragDropEffects.Move);
		}

  /// <summary>
  /// Occurs when a view type is changed.
  /// </summary>
  /// <param name="sender"></param>
  /// <param name="e"></param>
		private void ContentDataViewViewTypeChanged(object sender, EventArgs e)
		{
			ViewType = new TorviviaContentDataViewType(contentDataView.ViewType, false);
		}

  /// <summary>
  /// Occurs when the enter key is pressed.
  /// </summary>
  /// <param name="sender"></param>
  /// <param name="e"></param>
		private void ContentDataViewEnterKeyPressed(object sender, EventArgs e)
		{
			OpenContent();
		}

  /// <summary>
  /// Occurs when the copy key is pressed.
  /// </summary>
  /// <param name="sender"></param>
  /// <param name="e"></param>
		private void ContentDataViewCopyKeyPressed(object sender, EventArgs e)
		{
			// Copying works only in the content area and places the selected documents in the
			// group clipboard; an empty selection does nothing.
			if (_nodeArea != NodeArea.Content)
				return;
			var arContents = contentDataView.SelectedRows<TorviviaContent>();
			if (arContents.Length <= 0)
				return;
			GroupContentClipboard.Get(_groupId).AddOrReplaceContents(GetContents(arContents));
		}

  /// <summary>
  /// Occurs when the delete key is pressed.
  /// </summary>
  /// <param name="sender"></param>
  /// <param name="e"></param>
		private void ContentDataViewDeleteKeyPressed(object sender, EventArgs e)
		{
			// Deleting needs editor rights and an area not greater than Clipboard.
			if (_nodeArea > NodeArea.Clipboard || !Groups.Instance.IsEditor(_groupId))
				return;
			var rows = contentDataView.SelectedRows<ITorviviaContent>();
			if (rows.Length <= 0)
				return;
			long now = DateTime.Now.Ticks;
			// The whole delete is abandoned if any selected row is null or has an archive end date
			// still in the future. For example, an end date one day ahead blocks it, while a past
			// date or none allows it.
			if (Array.Exists(rows, torviviaContent =>
			{
				if (torviviaContent != null)
				{
					if (torviviaContent.ArchiveEndDate.HasValue)
					{
						long? archiveEndDate = torviviaContent.ArchiveEndDate;
						long num = now;
						return archiveEndDate.GetValueOrDefault() > num & archiveEndDate.HasValue;
					}
					return false;
				}
				return true;
			}))
				return;
			switch (_nodeArea)
			{
				// Removing from the group clipboard asks no question and deletes no documents.
				case NodeArea.Clipboard:
					GroupContentClipboard.Get(_groupId).RemoveContents(rows.ToIds());
					break;
				case NodeArea.Content:
					// Content deletion is refused if any selected document is unchangeable, and
					// otherwise needs a confirmation that defaults to No.
					if (Array.Exists(rows, c=> c is TorviviaContent && !((TorviviaContent)c).Changeable) || TorviviaMessageBox.ShowQuestion("Message.Caption.Delete", MessageBoxIcon.Question, MessageBoxButtons.YesNo, MessageBoxDefaultButton.Button2) != DialogResult.Yes)
						return;
					// Trashing uses the same predicate bookkeeping as magnet attachment:
					// registered per id first and removed only when the server call fails.
					var ids = rows.ToIds();
					var imsgs = new SortedList<Guid, Guid>(ids.Length, GuidComparer.Instance);
					foreach (Guid id in ids)
						imsgs[id] = Program.MainForm.AddMessagePredicate(ItemMessageType.ContentDeleted, _groupId, id);
					var resp = ServiceClient.TorviviaServiceClient.TrashContents(new TrashContentsArg(ids));
					switch (resp.Result)
					{
						case TrashContentsResult.Successfully:
							break;
						default:
							foreach (var id in imsgs.Values)
								Program.MainForm.RemoveMessagePredicate(id);
							break;
					}
					break;
				case NodeArea.Desktop:
					// On the desktop, only documents never checked in (version 0) that are
					// changeable can be deleted, after confirmation, and the desktop list is
					// refreshed afterwards.
					if (Array.Exists(rows, (c => c.Version > 0 || (c is TorviviaContent && !((TorviviaContent) c).Changeable))) ||
						TorviviaMessageBox.ShowQuestion("Message.Caption.DeleteFinally", MessageBoxIcon.Question, MessageBoxButtons.YesNo, MessageBoxDefaultButton.Button2) != DialogResult.Yes)
						return;
					foreach (ITorviviaContent content in rows)
						content.DeleteFromDesktop(false);
					PersonalDesktop.AllContents.Refresh();
					break;
			}
		}
  /// <summary>
  /// Called when an item is dropped on the content view.
  /// </summary>
  /// <param name="sender"></param>
  /// <param name="e"></param>
		private void ContentsDataViewDragDrop(object sender, DragEventArgs e)
		{
			// The target area comes from the tree's selected node rather than the cursor; the grid
			// row under the cursor only picks a specific document.
			var node = (GroupControlNode)treeView.SelectedNode;
			if (node == null || node.NodeArea > NodeArea.Clipboard || !(Groups.Instance.IsEditor(_groupId)))
				return;
			if (e.Data.GetDataPresent(DataFormats.FileDrop))
			{
				var row = contentDataView.GetRowAt(e.Location()) as TorviviaContent;
				var folder = e.Data.GetData(DataFormats.FileDrop) as string[];
				// A single file with the same extension dropped on a document row in the content
				// area replaces that document once the user agrees; the question asks about
				// overwriting when Versioning is 0 and about a new version otherwise. A declined
				// question or any other case imports the files into the selected node.
				if (node.NodeArea == NodeArea.Content && folder != null && folder.Length == 1 && row != null && String.Equals(row.FileExt, folder[0].FileExtension(), StringComparison.OrdinalIgnoreCase) && TorviviaMessageBox.ShowFormatedQuestion(row.Versioning == 0 ? "Question.OverwriteExistingContent" : "Question.NewVersionOfExistingContent", row.Name) == DialogResult.Yes)
					FileImporter.OverwriteContent(row.GroupId, row.Id, folder[0]);
				else
					DropFiles(folder, node);
			}
			else
			{
				if (e.Data.GetDataPresent(DataFormats.GetFormat("FileGroupDescriptorW").Name) && 
					e.Data.GetDataPresent(DataFormats.GetFormat("FileContents").Name))
				{
					var result = TorviviaContentClipboard.GetContent();
                    var sourceArray = result;
                    // As in the tree, every dragged document must belong to this group.
                    if ( result.HasValues() && Array.TrueForAll(sourceArray, c=> c.GroupId == _groupId))
					{
						switch (node.NodeArea)
						{
							case NodeArea.Clipboard:
								if (Array.TrueForAll(sourceArray, c=> c.VisibilityStatus == VisibilityStatus.Normal && c.Version > 0))
									GroupContentClipboard.Get(_groupId).AddOrReplaceContents(Array.ConvertAll(sourceArray, c => (TorviviaContent)c));
								break;
							default:
								// With no row under the cursor, the desktop checks the documents
								// out and other areas check them in if the user holds them all;
								// this path skips the tree's requirement that the desktop node be
								// selected.
								var row = contentDataView.GetRowAt(e.Location());
								if (row == null)
								{
									if (node.NodeArea == NodeArea.Desktop)
									{
										if (Array.TrueForAll(sourceArray, c => c.CanCheckOut()))
										{
											var errors = TorviviaContent.CheckOut(sourceArray).ToNames();
											if (errors.Length > 0)
											{
												TorviviaMessageBox.Show(
													ResourceStrings.Get("DesktopDialog.Message.CouldNotCheckOutFollowingDocuments") +
													Constants.IndentedNewLine + String.Join(Constants.IndentedNewLine, errors),
													MessageBoxIcon.Warning, MessageBoxButtons.OK, MessageBoxDefaultButton.Button1);
											}
											PersonalDesktop.AllContents.Refresh();
											if (errors.Length <= 0 && sourceArray.Length == 1)
											{
												var item = PersonalDesktop.AllContents.GetCheckedOutContent(sourceArray[0].Id);
												if ( item != null)
													item.View();
											}
										}
									}
									else if (Array.TrueForAll(sourceArray, c=> c.CheckedOutById == LogonDialog.AuthenticatedUserId))
										PersonalDesktop.CheckIn(sourceArray);
								}
								else if (node.NodeArea == NodeArea.Content && !contentDataView.IsSelected(row.RowId))
								{
									// Dropping onto an unselected row in the content area needs
									// saved, visible documents; dropping onto a row of the current
									// selection does nothing.
									if (Array.TrueForAll(sourceArray, c=> c.Version > 0 && c.VisibilityStatus == VisibilityStatus.Normal))
									{
										if (!(row is TorviviaContent))
											return;
										// One dragged document can be merged into the row after
										// confirmation; a declined merge or several documents
										// assigns them to the row instead.
										if (sourceArray.TryGetSingle(out ITorviviaContent content) &&
											TorviviaMessageBox.ShowFormatedQuestion("Question.MergeFiles", content.Name,
												((TorviviaContent) row).Name) == DialogResult.Yes)
											((TorviviaContent) row).Merge(content.Id);
										else
											((TorviviaContent) row).ContentAssign(sourceArray.OfType<TorviviaContent>().ToArray());
									}
								}
								break;
						}
					}
				}
			}
		}

		#endregion Methods 
	}
}
