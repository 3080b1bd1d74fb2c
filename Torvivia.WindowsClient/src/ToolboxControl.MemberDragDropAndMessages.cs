/*
 * Handles drag-and-drop, double-clicks, selection-value display, the Messages tab and the Actions
 * tab list. The member-tree drag handlers check the caller's `_roleInGroup` against the target
 * role node. Moving an existing user node to another role needs Admin. Dropping `IDataRow[]` rows
 * adds users under the target role. Both paths only queue a service request through
 * `Program.MainForm.AddMessagePredicate`; the tree itself is not edited here. `ShowMessage` and
 * `RefreshMessages` keep `mainMessageGroupControl` pointed at the right message group.
 */
#region

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using LanbeVo;
using GarleVia;
using NorvaRel;
using Torvivia.WindowsClient.TorviviaServiceReference;
using ZALVITRO.FormsUtilities.Controls;
using ZALVITRO.Utilities;
using JetBrains.ReSharper.Annotations;
using Application = System.Windows.Forms.Application;
using BorderStyle = System.Windows.Forms.BorderStyle;
using Condition = Torvivia.WindowsClient.TorviviaServiceReference.Condition;

#endregion

namespace Torvivia.WindowsClient
{
	/// <summary>
	/// Contains elements that can be displayed at toolbox
	/// </summary>
	public sealed partial class ToolboxControl : UserControl
	{
		#region Handlers

		/// <summary>
		/// Picks the drop effect. It is None below Guest, over empty space, or over a role ranked
		/// above the caller. It is Move for dragged tree nodes (Admin only) and Link for data rows.
		/// </summary>
		void TvMemberDragEnterAndOver(object sender, DragEventArgs e)
		{
			if (_roleInGroup < Role.Guest)
			{
				e.Effect = DragDropEffects.None;
				return;
			}

			var node = tvMember.GetNodeAt(tvMember.PointToClient(new Point(e.X, e.Y)));
			if (node == null)
			{
				e.Effect = DragDropEffects.None;
				return;
			}

			// Hovering a user resolves to its parent role node, because only role nodes carry a
			// `Role` in their `Tag`.
			if (node.Tag is TorviviaUser)
			{
				node = node.Parent;
			}

			// Relies on `Role` enum ordering: a caller can never target a role ranked higher than
			// their own.
			var toRole = (Role) node.Tag;
			if (toRole > _roleInGroup)
			{
				e.Effect = DragDropEffects.None;
				return;
			}

			if (e.Data.GetDataPresent(typeof (TreeNode)))
			{
				//Move user from one group to another
				e.Effect = _roleInGroup >= Role.Admin ? DragDropEffects.Move : DragDropEffects.None;
			}
			else if (e.Data.GetDataPresent(typeof (IDataRow[])))
			{
				//Add new users to group
				e.Effect = DragDropEffects.Link;
			}
		}

		void TvMemberItemDrag(object sender, ItemDragEventArgs e)
		{
			if (_roleInGroup < Role.Admin)
				return;
			var item = (TreeNode) e.Item;
			var parent = item.Parent;
			if (parent == null)
				return;
			// The last remaining member under the Admin role cannot be dragged out, so the group
			// keeps at least one admin.
			if ((Role) parent.Tag == Role.Admin && parent.Nodes.Count <= 1)
				return;
			// The dragged `TreeNode` becomes the drag data, which `TvMemberDragDrop` reads back by
			// type.
			DoDragDrop(e.Item, DragDropEffects.Move);
		}

		void TvMemberDoubleClick(object sender, EventArgs e)
		{
			if (tvMember.SelectedNode == null)
				return;
			var user = tvMember.SelectedNode.Tag as TorviviaUser;
			if (user == null)
				return;
			Program.MainForm.Toolbox.Show(user);
		}

		/// <summary>
		/// Repeats the role checks from the drag-over handler, since the drop is handled
		/// independently.
		/// </summary>
		void TvMemberDragDrop(object sender, DragEventArgs e)
		{
			if (_roleInGroup < Role.Guest)
				return;
			if (e.Data.GetDataPresent(typeof (TreeNode)))
			{
				if (_roleInGroup < Role.Admin)
					return;
				var item = (TreeNode) e.Data.GetData(typeof (TreeNode));
				var parent = item.Parent;

				var target = tvMember.GetNodeAt(tvMember.PointToClient(new Point(e.X, e.Y)));
				if (target == null)
					return;
				if (target.Tag is TorviviaUser)
				{
					target = target.Parent;
				}

				// Dropping a user onto the role group they already belong to does nothing.
				if (parent == target)
					return;

				var role = (Role) target.Tag;
				var user = (TorviviaUser) item.Tag;
				// Queues one `MoveUserRole` call for this user, keyed by `ChangedUserRole`, group
				// id and user id, with `Successfully` as the expected result.
				Program.MainForm.AddMessagePredicate<MoveUserRoleResponse, MoveUserRoleResult>
					(ItemMessageType.ChangedUserRole, Content.Id, user.Id,
					 () => ServiceClient.TorviviaServiceClient.MoveUserRole
						   (new MoveUserRoleArg
							{
								GroupId = Content.Id,
								Role = role,
								Users = user.Id.WrapInArray()
							}),
					 MoveUserRoleResult.Successfully);
			}
			else if (e.Data.GetDataPresent(typeof (IDataRow[])))
			{
				var target = tvMember.GetNodeAt(tvMember.PointToClient(new Point(e.X, e.Y)));
				if (target == null)
					return;
				if (target.Tag is TorviviaUser)
				{
					target = target.Parent;
				}

				var role = (Role) target.Tag;
				// A caller cannot add users under a role ranked above their own.
				if (_roleInGroup < role)
					return;

				foreach (var row in (IDataRow[]) e.Data.GetData(typeof (IDataRow[])))
				{
					var user = row as TorviviaUser;
					// A non-user row ends the whole handler, so later rows are skipped and the
					// target is not expanded.
					if (user == null)
						return; //Group can be only in search results
					// Each user gets a separate request wrapping a single id.
					Program.MainForm.AddMessagePredicate<AddUsersToGroupResponse, AddUsersToGroupResult>
						(ItemMessageType.AddedUserToGroup, Content.Id, user.Id,
						 () => ServiceClient.TorviviaServiceClient.AddUsersToGroup
							   (new AddUsersToGroupArg {GroupId = Content.Id, Role = role, Users = user.Id.WrapInArray()}),
						 AddUsersToGroupResult.Successfully);
				}

				target.Expand();
			}
		}

		#endregion
		#region Toolbar actions

		void LvPropsMouseDoubleClick(object sender, MouseEventArgs e)
		{
			// Any button other than Left makes the OR differ from Left, so only left double-clicks
			// reach `EditProperty`.
			if ((e.Button | MouseButtons.Left) != MouseButtons.Left)
				return;
			var item = lvProps.GetItemAt(e.X, e.Y);
			EditProperty(item);
		}

		#endregion

		#region Methods

		/// <summary>
		/// Recursively adds one property row per selected node and returns the updated `first`
		/// flag, so only the first row shown carries the caption and icon. Example: with `Path`
		/// notation, a selected node "B" under "A" shows the value "A/B".
		/// </summary>
		bool CreateSelectionListViewItem(SelectionValueNode[] nodes, string path, SelectionNotation notation,
										 SelectionProperty selectionProp,
										 Guid[] selectedIds, PropertyGroupInfo propGroupInfo, bool readOnly,
										 bool first = true)
		{
			if (nodes == null || selectionProp == null)
				return first;

			// When no ids are selected, a single row with an empty value is shown instead.
			if (selectedIds.IsNullOrEmpty())
			{
				CreateProp(selectionProp.PropDefCaption, string.Empty, selectionProp.Image12Key, propGroupInfo,
						   new PropertyTag(selectionProp, readOnly || selectionProp.IsReadOnly), true);
				return first;
			}

			foreach (var node in nodes)
			{
				if (selectedIds.Contains(node.Id))
				{
					CreateProp(first ? selectionProp.PropDefCaption : string.Empty,
							   (notation == SelectionNotation.Path ? path : string.Empty) + node.Value,
							   first ? selectionProp.Image12Key : string.Empty,
							   propGroupInfo, new PropertyTag(selectionProp, readOnly || selectionProp.IsReadOnly), true);
					first = false;
				}

				// Recursion descends into every node's children, selected or not, extending the
				// path with the node value and '/'.
				first = CreateSelectionListViewItem(node.Nodes, path + node.Value + '/', notation, selectionProp, selectedIds,
													propGroupInfo, readOnly, first);
			}
		


			return first;
		}

		#endregion
		#region Messages

		/// <summary>
		/// Fetches the message with comments and appends each comment to it. It then opens the
		/// Messages tab whether the message was newly added or already present; any other add
		/// result shows nothing.
		/// </summary>
		internal void ShowMessage(IToolboxItem item, Guid messageId)
		{
			var mr = ServiceClient.TorviviaServiceClient.GetMessage(new GetMessageArg
																		   {
																			   MessageId = messageId,
																			   IncludeComments = true
																		   });
			if (mr.Result != GetMessageResult.Successfully)
				return;
			ShowContent(item);

			if (mr.Comments != null)
				foreach (var comment in mr.Comments)
					mr.Message.Add(comment);

			switch (MessageGroup.Add(mr.Message))
			{
				case AddMessageResult.Added:
				case AddMessageResult.MessageAlreadyExists:
					ShowTab(ToolboxTab.Messages);
					mainMessageGroupControl.ShowMessage(messageId);
					break;
			}
		}

		internal void RefreshMessages(bool timeRefresh)
		{
			if (_msgGroup == null)
				return;

			// A timed refresh, or a non-temporary group, only redraws the current view.
			if (timeRefresh || !_msgGroup.IsTemp)
			{
				mainMessageGroupControl.InvokeUpdate();
				return;
			}
			// A temporary group that no longer exists removes the Messages tab entirely.
			var group = MessageGroup.Main.GetGroup(_msgGroup.TargetId, _msgGroup.GroupId);
			if (group == null)
			{
				toolboxTabs.TabPages.Remove(tabMessages);
				return;
			}
			var groups = mainMessageGroupControl.ParentGroupsNextLevel;
			// Example: with three entries, the loop tries to descend two levels via
			// `GetResemblingChild`. It stops early if there is no match or the child is not a
			// `MessageGroup`, then shows the deepest match with its parent chain.
			var levelCount = groups.Length - 1;
			if (levelCount == 0)
			{
				mainMessageGroupControl.Show(group);
				return;
			}
			var parentGroups = new List<IMessageBase>(levelCount);
			IMessageBase parent = group;
			for (var i = 1; i <= levelCount; i++)
			{
				var g = groups[i];
				var newGroup = group.GetResemblingChild(g);
				if (newGroup == null)
					break;
				parentGroups.Add(parent);
				parent = newGroup;
				group = newGroup as MessageGroup;
				if (group == null)
					break;
			}
			mainMessageGroupControl.Show(parent, parentGroups.ToArray());
		}

		#endregion

		internal bool ReloadContent(Guid contentId, bool ignoreEqualContent = true)
		{
			// Returns false without reloading unless the id matches the displayed content.
			return contentId == ContentId && ReloadContent(Content as ITorviviaContent, ignoreEqualContent);
		}

		internal void AddExportActionToActionTab([NotNull] ExportStampAction action)
		{
			// Each action row stores its action object in `Tag`; only the icon differs by action
			// kind.
			lvActions.Items.Add(new ListViewItem()
			{
				Text = action.Description,
				ImageKey = Images16.FileExport.Key,
				Tag = action
			});
		}

		internal void AddUrlActionToActionTab([NotNull] UrlStampAction urlStampAction)
		{
			lvActions.Items.Add(new ListViewItem
			{
				Text = urlStampAction.Description,
				ImageKey = Images16.WebLink.Key,
				Tag = urlStampAction
			});
		}

		internal void AddEmailActionToActionTab([NotNull] EmailStampAction emailStampAction)
		{
			lvActions.Items.Add(new ListViewItem
			{
				Text = emailStampAction.Description,
				ImageKey = Images16.EmailAction.Key,
				Tag = emailStampAction
			});
		}
	}
}
