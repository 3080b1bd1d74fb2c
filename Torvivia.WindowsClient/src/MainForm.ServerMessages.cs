/*
 * Applies a batch of server messages to the client's caches and views. Each message first clears
 * stale caches. It is then stored in MessageGroup, and only messages that are stored go on to fill
 * local lists of affected ids and flags. After the loop, those collections are used once each to
 * fetch names and icons, reload groups and contacts, refresh content lists, the dashboard and the
 * toolbox, and raise ContentEventHolder events. Batching like this means an id that appears in
 * many messages is refreshed once per batch rather than once per message.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;
using System.Windows.Forms;
using GarleVia;
using Torvivia.WindowsClient.TorviviaServiceReference;
using ZALVITRO.TSCollections.Generic;
using ZALVITRO.Utilities;

namespace Torvivia.WindowsClient
{
	internal sealed partial class MainForm : TorviviaClientForm
	{
		private void HandleMessages(IEnumerable<TorviviaMessage> messages)
		{
			// Ids of users, groups and contents whose names and icons are fetched in a single
			// ProvideNamesAndIcons call after the loop.
			List<ContentId> clientRequestedContentInfos = new List<ContentId>();
			List<Guid> contentNamesChanged = new List<Guid>();
			List<Guid> contentIconsChanged = new List<Guid>();
			List<Guid> contentAnnotationsChanged = new List<Guid>();
			List<Guid> contentImagesChanged = new List<Guid>();
			List<Guid> contentLayerImagesChanged = new List<Guid>();
			List<Guid> contentStreamChanged = new List<Guid>();
			List<Guid> contentChanged = new List<Guid>();
			List<Guid> contentCreated = new List<Guid>();
			List<Guid> groupsToReload = new List<Guid>();
			List<Guid> groupContentChanged = new List<Guid>();
			bool groupsChanged = false, contactsChanged = false;
			List<Guid> removedGroups = new List<Guid>();
			List<Guid> personalDesktopContentChanged = new List<Guid>();
			bool recycleBinChanged = false;
			List<Guid> groupTrashChanged = new List<Guid>();
			List<Guid> updateContentListInstant = new List<Guid>();
			List<GroupMagnetId> groupMagnetIds = new List<GroupMagnetId>();
			List<Guid> groupStampTreeChanged = new List<Guid>();
			List<ItemMessage> deletedMessages = new List<ItemMessage>();
			List<Guid> deletedContents = new List<Guid>(), webLinksChanged = new List<Guid>();
			// Visual stamp definitions changed and removed, keyed by group id, so that each group
			// later gets one UpdateVisualStamp call per direction.
			Dictionary<Guid, List<Guid>> visualStampsAdded = new Dictionary<Guid, List<Guid>>(ZALVITRO.Utilities.GuidComparer.Instance);
			Dictionary<Guid, List<Guid>> visualStampsRemoved = new Dictionary<Guid, List<Guid>>(ZALVITRO.Utilities.GuidComparer.Instance);
			List<Guid> contentAddedToGroup = new List<Guid>(), trashedContents = new List<Guid>();
			Dictionary<Guid, SimpleList<Guid>> clickFinderConditionsNew = new Dictionary<Guid, SimpleList<Guid>>(ZALVITRO.Utilities.GuidComparer.Instance);
			// Check-out state per content, kept sorted for BinarySearch. When several messages hit
			// the same content, the entry keeps the one with the highest message number.
			List<ContentInfo> affectedContentInfos = new List<ContentInfo>();
			// Flags that choose which dashboard sections are refreshed. deletedUpdateNew also
			// starts the task-count refresh.
			bool doUpdateLastEdited = false, addedContentFeatureChanged = false, deletedUpdateNew = false;
			foreach (TorviviaMessage message in messages)
			{
				// Process message relevant for both UserMessage and ItemMessage
				ItemMessage itemMessage = message as ItemMessage;
				if (itemMessage != null) {
					// Cache invalidation here runs for every ItemMessage before the Ignore check,
					// so caches are cleared even for messages that are not stored.
					switch (itemMessage.ItemMessageType) {
						case ItemMessageType.PreviewImageChanged:
						case ItemMessageType.LayerImageChanged:
							ImagePreviews.Remove(itemMessage.TargetId);
							TorviviaContent.PreviewImageCache.RemoveAll(key => key.ContentId == itemMessage.TargetId);
							TorviviaContent.LayerImageCache.RemoveAll(key => key.ContentId == itemMessage.TargetId);
							// Both message types clear the same caches. Only the event list they
							// feed differs, and the content is also queued in contentCreated.
							if (itemMessage.ItemMessageType == ItemMessageType.LayerImageChanged)
								contentLayerImagesChanged.InsertBinaryIfNotExists(itemMessage.TargetId);
							else
								contentImagesChanged.InsertBinaryIfNotExists(itemMessage.TargetId);
							contentCreated.InsertBinaryIfNotExists(itemMessage.TargetId);
							break;
						case ItemMessageType.PropDefsChanged:
						case ItemMessageType.PropGroupsChanged:
						case ItemMessageType.PropDefRemoved:
							// Property changes made by this user are skipped, so the local stamp
							// and property-group caches are left as they are.
							if (itemMessage.InitiatorId == LogonDialog.AuthenticatedUserId)
								break;
							Cache.StampFields.Clear();
							Cache.PropertyGroups.Remove(itemMessage.GroupId);
							groupStampTreeChanged.InsertBinaryIfNotExists(itemMessage.GroupId);

							// Detail holds fields separated by U+001F, and the first field is
							// taken as the property definition id. More than 31 characters means
							// at least 32, the length of a Guid written without hyphens.
							if ((itemMessage.ItemMessageType == ItemMessageType.PropDefsChanged || itemMessage.ItemMessageType == ItemMessageType.PropDefRemoved) &&
								itemMessage.Detail.GetLength() > 31 &&
								Guid.TryParse(itemMessage.Detail.Split('\u001F')[0], out Guid propertyDefinitionId))
								Cache.PropertyDefinitions.Update(propertyDefinitionId);
							break;
						case ItemMessageType.TemplateTypeChanged:
							ContentEventHolder.InvokeTemplateTypeChanged(itemMessage.TargetId);
							break;
						case ItemMessageType.ClickFinderConditionAdded:
							// New conditions are collected per group and added to the tree in one
							// call after the loop. Deletions, by contrast, are applied at once.
							if (Guid.TryParse(itemMessage.Detail, out Guid createdStackId))
							{
								if (!clickFinderConditionsNew.TryGetValue(itemMessage.GroupId, out var stackIds))
									clickFinderConditionsNew[itemMessage.GroupId] = stackIds = new SimpleList<Guid>();
								stackIds.TryAdd(createdStackId);
							}
							break;
						case ItemMessageType.ClickFinderConditionDeleted:
							if (Guid.TryParse(itemMessage.Detail, out Guid deletedStackId))
								GroupControl.RemoveClickFinderCondition(itemMessage.GroupId, deletedStackId);
							break;
						case ItemMessageType.ClickFinderFieldDeleted:
						case ItemMessageType.ClickFinderFieldAdded:
							if (itemMessage.InitiatorId == LogonDialog.AuthenticatedUserId)
								break;
							// The field list is reopened only when the toolbox is showing a
							// ClickFinder for the same group. A new ClickFinder instance replaces
							// it and reloads it.
							if (!(Program.MainForm.Toolbox.Content is ClickFinder clickFinder) || clickFinder.GroupId != itemMessage.GroupId)
								break;
							Program.MainForm.Toolbox.Show(new ClickFinder(itemMessage.GroupId), null, false);
							break;
						case ItemMessageType.ClickFinderTreeRebuilded:
							GroupControl.RebuildClickFinder(itemMessage.GroupId);
							break;
						case ItemMessageType.ClickFinderConditionContentAdded:
							contentAddedToGroup.InsertBinaryIfNotExists(itemMessage.GroupId);
							break;
						case ItemMessageType.SearchQueryCreated:
							// Detail must hold the search query's Guid; new Guid throws if it does
							// not parse.
							ContentEventHolder.InvokeSearchQueryCreated(itemMessage.GroupId, new Guid(itemMessage.Detail));
							break;
						case ItemMessageType.SearchQueryDeleted:
							ContentEventHolder.InvokeSearchQueryDeleted(itemMessage.GroupId, new Guid(itemMessage.Detail));
							break;
						case ItemMessageType.WebLinkUsed:
							webLinksChanged.InsertBinaryIfNotExists(itemMessage.TargetId);
							break;
						case ItemMessageType.UserTaskDeleted:
							deletedUpdateNew = true;
							break;
					}
				}

				// Save message
				if (itemMessage == null || !itemMessage.Ignore())
				{
					// Save initiator
					if (message.InitiatorId.IsNotEmpty())
						clientRequestedContentInfos.InsertBinaryIfNotExists(message.InitiatorId.ToUserId());

					// AlreadyExists and WrongMessageType skip the rest of this message.
					// MissingParent means the comment's parent is not stored yet, so the parent is
					// fetched and added first, and then the comment is added. If the fetch fails,
					// the message is skipped. Any other result goes on to the interpretation
					// below.
					switch (MessageGroup.Add(message))
					{
						case AddMessageResult.MessageAlreadyExists:
							continue;
						case AddMessageResult.WrongMessageType:
							continue;
						case AddMessageResult.MissingParent:
							// The cast assumes that a MissingParent result is returned only for
							// MessageComment messages.
							var result = ServiceClient.TorviviaServiceClient.GetMessage(new TorviviaServiceReference.GetMessageArg { MessageId = ((MessageComment) message).CommentedMessageId });
							if (result.Result == GetMessageResult.Successfully) {
								MessageGroup.Add(result.Message);
								MessageGroup.Add(message);
							}
							else {
								continue;
							}
							break;
					}

					if (itemMessage != null)
					{
						// Many cases below use this flag to set doUpdateLastEdited, so the
						// dashboard's last-edited list follows this user's own actions.
						var messageInitiatedByMe = itemMessage.InitiatorId == LogonDialog.AuthenticatedUserId;

						// Only Item-Messages changes in the low part of the ribbon
						if (!(itemMessage is UserMessage) && itemMessage.Visible)
							_newItemMessage = true;

						// Add properties to the list of contents for which ContentInfos will be provided

						if (itemMessage.GroupId.IsNotEmpty())
							clientRequestedContentInfos.InsertBinaryIfNotExists(itemMessage.GroupId.ToGroupId());
						// The target is requested with its type from GetTargetType, so names and
						// icons are fetched for the right kind of item.
						if (itemMessage.TargetId.IsNotEmpty())
							clientRequestedContentInfos.InsertBinaryIfNotExists(new ContentId(itemMessage.TargetId, (ContentType)itemMessage.GetTargetType(itemMessage.TargetId)));

						// Interpret item message
						switch (itemMessage.ItemMessageType)
						{
							case ItemMessageType.NameChanged:

								if (messageInitiatedByMe)
									doUpdateLastEdited = true;

								// An empty TargetId means the group itself was renamed. For
								// example, TargetId empty and GroupId G gives id = G.
								var id =
									itemMessage.TargetId.IsEmpty()
									? itemMessage.GroupId
									: itemMessage.TargetId;

								Cache.Names.Remove(id);
								contentNamesChanged.InsertBinaryIfNotExists(id);
								break;

							case ItemMessageType.IconChanged:

								if (messageInitiatedByMe)
									doUpdateLastEdited = true;

								var id2 =
									itemMessage.TargetId.IsEmpty()
									? itemMessage.GroupId
									: itemMessage.TargetId;

								Cache.Icons.Remove(id2);
								ImagePreviews.Remove(id2);
								contentIconsChanged.InsertBinaryIfNotExists(id2);
								break;

							case ItemMessageType.StreamChanged:
							case ItemMessageType.ExtractionUpdated:

								if (messageInitiatedByMe)
									doUpdateLastEdited = true;

								// Only a stream change drops the image preview. Both types drop
								// the PDF preview and refresh the full-text view.
								if (itemMessage.ItemMessageType == ItemMessageType.StreamChanged) {
									ImagePreviews.Remove(itemMessage.TargetId);
									contentStreamChanged.InsertBinaryIfNotExists(itemMessage.TargetId);
								}

								PDFPreviews.Remove(itemMessage.TargetId);
								FullTextDialog.UpdateFulltext(itemMessage.TargetId);
								contentChanged.InsertBinaryIfNotExists(itemMessage.TargetId);
								break;

							case ItemMessageType.AdditionalPropertiesChanged: // Group or desktop edited: Reload group tabs

								if (messageInitiatedByMe)
									doUpdateLastEdited = true;

								// Three cases. No target means the group itself was edited, so its
								// tabs and its cell are reloaded. No group means a personal
								// desktop content. Both set means a content inside a group.
								if (itemMessage.TargetId.IsEmpty())
								{
									groupsToReload.InsertBinaryIfNotExists(itemMessage.GroupId);
									// Update group cell on desktop
									contentChanged.InsertBinaryIfNotExists(itemMessage.GroupId);
								}
								else if (itemMessage.GroupId.IsEmpty()) // Desktop changed
								{
									personalDesktopContentChanged.InsertBinaryIfNotExists(itemMessage.TargetId);
									// Update desktop cell on desktop
									contentChanged.InsertBinaryIfNotExists(itemMessage.TargetId);
								}
								else // Content changed
									contentChanged.InsertBinaryIfNotExists(itemMessage.TargetId);
								break;

							case ItemMessageType.AnnotationChanged:

								if (messageInitiatedByMe)
									doUpdateLastEdited = true;

								contentAnnotationsChanged.InsertBinaryIfNotExists(itemMessage.TargetId);
								contentChanged.InsertBinaryIfNotExists(itemMessage.TargetId);
								break;

							// Update group content tabs
							case ItemMessageType.Trashed:

								// The trashed content is queued, and the recycle bin and group
								// trash are refreshed with it.
								updateContentListInstant.InsertBinaryIfNotExists(itemMessage.GroupId);
								// Trashed contents raise InvokeTrashed after the loop. The group
								// is also queued for an instant list update and a trash refresh.
								trashedContents.InsertBinaryIfNotExists(itemMessage.TargetId);
								contentChanged.InsertBinaryIfNotExists(itemMessage.TargetId);
								recycleBinChanged = true;
								groupTrashChanged.InsertBinaryIfNotExists(itemMessage.GroupId);
								break;

							case ItemMessageType.Restored:

								if (messageInitiatedByMe)
									doUpdateLastEdited = true;

								updateContentListInstant.InsertBinaryIfNotExists(itemMessage.GroupId);
								contentChanged.InsertBinaryIfNotExists(itemMessage.TargetId);
								recycleBinChanged = true;
								break;

							case ItemMessageType.UnattachedContentFromMagnet:
							case ItemMessageType.StateChanged:
							case ItemMessageType.TemplateTypeChanged:
							case ItemMessageType.OldVersionRestored:
								if (messageInitiatedByMe)
									doUpdateLastEdited = true;
								contentChanged.InsertBinaryIfNotExists(itemMessage.TargetId);
								break;

							case ItemMessageType.AttachedContentToMagnet:
							case ItemMessageType.AnchoredContentToMagnet:

								if (messageInitiatedByMe)
									doUpdateLastEdited = true;

								// An empty TargetId means a group was attached to a group, so the
								// group is reloaded instead of a content.
								if (itemMessage.TargetId.IsEmpty()) // Add group to group
								{
									groupsToReload.InsertBinaryIfNotExists(itemMessage.GroupId);
									contentChanged.InsertBinaryIfNotExists(itemMessage.GroupId);
								}
								else
									contentChanged.InsertBinaryIfNotExists(itemMessage.TargetId);
								break;

							case ItemMessageType.ImportBehaviourChanged:

								if (messageInitiatedByMe)
									doUpdateLastEdited = true;

								groupsToReload.InsertBinaryIfNotExists(itemMessage.GroupId);
								contentChanged.InsertBinaryIfNotExists(itemMessage.GroupId);
								break;

							case ItemMessageType.AddedUserToGroup:

								// Contacts are reloaded when the added user is not in the local
								// contact cache yet, or is this user (the group's members are new
								// contacts of his).
								if (Contacts.TryGetUser(itemMessage.TargetId) == null || itemMessage.TargetId == LogonDialog.AuthenticatedUserId)
									contactsChanged = true;
								groupsToReload.InsertBinaryIfNotExists(itemMessage.GroupId);
								groupsChanged = true;
								break;

							// Reload groups when user removed from group
							case ItemMessageType.RemovedUserFromGroup:
							{
								// Contacts are reloaded on removal only for the Network server
								// type. If this user was removed, the group is closed after the
								// loop; otherwise only its member data is reloaded.
								contactsChanged |= Program.ServerType == TorviviaServerType.Network;
								if (itemMessage.TargetId == LogonDialog.AuthenticatedUserId)
									removedGroups.Add(itemMessage.GroupId);
								else
									groupsToReload.InsertBinaryIfNotExists(itemMessage.GroupId);
								groupsChanged = true;

								break;
							}

							case ItemMessageType.ChangedUserRole:
								groupsToReload.InsertBinaryIfNotExists(itemMessage.GroupId);
								groupsChanged = true;
								break;

							case ItemMessageType.UserCreated:
								contactsChanged = true;
								break;

							case ItemMessageType.ContentCreated:
							case ItemMessageType.Stamped:
							case ItemMessageType.Archived:
							case ItemMessageType.IndexUpdated:
							case ItemMessageType.UnanchoredContentFromMagnet:

								if (messageInitiatedByMe)
									doUpdateLastEdited = true;

								if (itemMessage.ItemMessageType == ItemMessageType.ContentCreated)
									addedContentFeatureChanged = true;

								contentChanged.InsertBinaryIfNotExists(itemMessage.TargetId);
								groupContentChanged.InsertBinaryIfNotExists(itemMessage.GroupId);
								break;

							case ItemMessageType.RevertedCheckOut:
							case ItemMessageType.CheckedOutContent:
							case ItemMessageType.NewVersionApplied:

								if (messageInitiatedByMe)
									doUpdateLastEdited = true;

								PDFPreviews.Remove(itemMessage.TargetId);
								ImagePreviews.Remove(itemMessage.TargetId);
								TorviviaContent.PreviewImageCache.RemoveAll(key => key.ContentId == itemMessage.TargetId);
								TorviviaContent.LayerImageCache.RemoveAll(key => key.ContentId == itemMessage.TargetId);

								// && binds tighter than ||, so this is RevertedCheckOut OR
								// (CheckedOutContent AND initiated by this user).
								// NewVersionApplied never records state. For example, own
								// check-out No 10 followed by revert No 8 in the same batch leaves
								// the entry at No 10 with CheckedOutByMe true.
								if (itemMessage.ItemMessageType == ItemMessageType.RevertedCheckOut || itemMessage.ItemMessageType == ItemMessageType.CheckedOutContent && itemMessage.InitiatorId == LogonDialog.AuthenticatedUserId)
								{
									var affectedContentInfo = new ContentInfo
									{
										Id = itemMessage.TargetId.ToContentId(),
										GroupId = itemMessage.GroupId,
										MessageNo = itemMessage.No,
										CheckedOutByMe = itemMessage.ItemMessageType == ItemMessageType.CheckedOutContent,
									};
									// A negative result is the bitwise complement of the insert
									// position, and inserting there keeps the list sorted.
									int i = affectedContentInfos.BinarySearch(affectedContentInfo);
									if (i < 0)
										affectedContentInfos.Insert(~i, affectedContentInfo);
									else
									{
										affectedContentInfo = affectedContentInfos[i];
										if (itemMessage.No > affectedContentInfo.MessageNo)
										{
											affectedContentInfo.CheckedOutByMe = itemMessage.ItemMessageType == ItemMessageType.CheckedOutContent;
											affectedContentInfo.MessageNo = itemMessage.No;
										}
									}
								}

								contentChanged.InsertBinaryIfNotExists(itemMessage.TargetId);
								updateContentListInstant.InsertBinaryIfNotExists(itemMessage.GroupId);
								groupTrashChanged.InsertBinaryIfNotExists(itemMessage.GroupId);
								deletedUpdateNew = true;
								break;

							case ItemMessageType.CheckedInContent:

								if (messageInitiatedByMe)
									doUpdateLastEdited = true;

								// Only this user's own check-ins are recorded for the dashboard.
								// Check-ins by others may show a tray notification instead,
								// depending on the notification filter.
								if (itemMessage.InitiatorId == LogonDialog.AuthenticatedUserId)
								{
									var newAffected = new ContentInfo
									{
										Id = itemMessage.TargetId.ToContentId(),
										GroupId = itemMessage.GroupId,
										MessageNo = itemMessage.No,
									};
									int i = affectedContentInfos.BinarySearch(newAffected);
									if (i < 0)
										affectedContentInfos.Insert(~i, newAffected);
									else
									{
										newAffected = affectedContentInfos[i];
										if (itemMessage.No > newAffected.MessageNo)
										{
											newAffected.CheckedOutByMe = false;
											newAffected.MessageNo = itemMessage.No;
										}
									}
								}

								contentChanged.InsertBinaryIfNotExists(itemMessage.TargetId);
								updateContentListInstant.InsertBinaryIfNotExists(itemMessage.GroupId);
								if (itemMessage.InitiatorId != LogonDialog.AuthenticatedUserId && UserSettings.MessageAppliesFilter(ItemMessageType.CheckedInContent, MessageFilter.NotifyIconPopup))
									SetNotification(NotificationType.ContentCheckedIn, itemMessage.TargetId);
								groupTrashChanged.InsertBinaryIfNotExists(itemMessage.GroupId);
								deletedUpdateNew = true;
								break;

							case ItemMessageType.MagnetCreated:
							case ItemMessageType.MagnetDeleted:

								if (messageInitiatedByMe)
									doUpdateLastEdited = true;

								// This user's own MagnetCreated is not added to the tree here, but
								// this user's own MagnetDeleted still is.
								if (messageInitiatedByMe && itemMessage.ItemMessageType != ItemMessageType.MagnetDeleted)
									break;

								groupMagnetIds.Add(new GroupMagnetId(itemMessage.GroupId, itemMessage.TargetId));
								break;

							// This user's own stamp creation only marks last-edited. A stamp
							// created by others triggers a refresh of the group's stamp tree.
							case ItemMessageType.StampCreated:
								if (messageInitiatedByMe)
									doUpdateLastEdited = true;
								else
									groupStampTreeChanged.InsertBinaryIfNotExists(itemMessage.GroupId);
								break;

							case ItemMessageType.StampChanged:
								if (messageInitiatedByMe)
									doUpdateLastEdited = true;
								else
								{
									contentChanged.InsertBinaryIfNotExists(itemMessage.TargetId);
									groupStampTreeChanged.InsertBinaryIfNotExists(itemMessage.GroupId);
								}
								// Stamp field and action caches are dropped no matter who changed
								// the stamp.
								Cache.StampFields.Remove(itemMessage.TargetId);
								Cache.StampActions.Remove(itemMessage.TargetId);
								break;

							case ItemMessageType.VisualStampDefChanged:
								if (messageInitiatedByMe)
									doUpdateLastEdited = true;
								if (!visualStampsAdded.TryGetValue(itemMessage.GroupId, out var addedStamps))
									visualStampsAdded[itemMessage.GroupId] = addedStamps = new List<Guid>();
								addedStamps.InsertBinaryIfNotExists(itemMessage.TargetId);
								break;

							case ItemMessageType.VisualStampDefRemoved:
								if (messageInitiatedByMe)
									doUpdateLastEdited = true;
								if (!visualStampsRemoved.TryGetValue(itemMessage.GroupId, out var removedStamps))
									visualStampsRemoved[itemMessage.GroupId] = removedStamps = new List<Guid>();
								removedStamps.InsertBinaryIfNotExists(itemMessage.TargetId);
								break;

							case ItemMessageType.UserTaskCreated:
								deletedUpdateNew = true;
								break;

							case ItemMessageType.WebLinkCreated:
							case ItemMessageType.WebLinkDeleted:
								webLinksChanged.InsertBinaryIfNotExists(itemMessage.TargetId);
								break;

							case ItemMessageType.UserMessage:

								_newPersonalMessage = true;

								// In case if Personal Message is from other person - show notification
								if (itemMessage.InitiatorId != LogonDialog.AuthenticatedUserId) {
									SetNotification(NotificationType.NewUserMessage, itemMessage.InitiatorId);
								}

								break;
						}


						// Update ContentInfos and refresh trash instantly if Trash changed
						if (itemMessage.IsDeletedMessage)
						{
							// Detail must start with the 32-character Guid of the deleted content;
							// if it is shorter or does not parse, Substring or the Guid
							// constructor throws.
							var contentId = new Guid(itemMessage.Detail.Substring(0, 32));
							deletedContents.InsertBinaryIfNotExists(contentId);
							ImagePreviews.Remove(contentId, true);
							updateContentListInstant.InsertBinaryIfNotExists(itemMessage.GroupId);
							deletedMessages.Add(itemMessage);
							FullTextDialog.CloseFulltextDialog(contentId);
							recycleBinChanged = true;
							groupTrashChanged.InsertBinaryIfNotExists(itemMessage.GroupId);
							GroupControl.UpdateOnSubContentDeleted(itemMessage.GroupId, contentId);
							Dashboard.Instance.RemoveFavorite((ContentInfo)itemMessage.GetTargetId());

							if (itemMessage.GroupId.IsNotEmpty())
							{
								deletedUpdateNew = true;

								// Deletions inside a group are merged into affectedContentInfos
								// with the same highest-message-number rule used for check-outs.
								var newAffected = new ContentInfo
								{
									Id = itemMessage.GetTargetId().ToContentId(),
									GroupId = itemMessage.GroupId,
									MessageNo = itemMessage.No,
								};
								int i = affectedContentInfos.BinarySearch(newAffected);
								if (i < 0)
									affectedContentInfos.Insert(~i, newAffected);
								else
								{
									newAffected = affectedContentInfos[i];
									if (itemMessage.No > newAffected.MessageNo)
									{
										newAffected.CheckedOutByMe = false;
										newAffected.MessageNo = itemMessage.No;
									}
								}
							}
						}
					}
					else if (message is MessageComment comment)
					{
						// Comments are handled as personal messages and produce a notification
						// when another user wrote them.
						_newPersonalMessage = true;

						// In case if Personal Message is from other person - show notification
						if (comment.InitiatorId != LogonDialog.AuthenticatedUserId) {
							SetNotification(NotificationType.NewUserMessage, comment.InitiatorId);
						}
					}
				}
			}

			// Update name / icon caches and send client requests
			Cache.ProvideNamesAndIcons(clientRequestedContentInfos.ToArray());

			// Refresh Workflow / Tasks

			if (deletedUpdateNew)
				Tools.StartTask(TorviviaTasksCounts.Refresh);

			// Tools.StartTask runs the refreshes as tasks. The first call is made only when a
			// task-related message arrived.
			if (recycleBinChanged)
				Tools.StartTask(RecycleBin.Refresh);

			// Close groups that were left
			removedGroups.ForEach(GroupControl.CloseGroup);

			// Remove contents removed from group
			PersonalDesktop.RemoveGroups(removedGroups);


			// Reload Groups if necessary
			if (removedGroups.Count > 0 || groupsToReload.Count > 0)
			{
				// The group reload runs as a task so this method does not wait for the server.
				// FillGroups runs inside the task, after the update.
				Tools.StartTask(() =>
				{
					Groups.Instance.Update(removedGroups, groupsToReload);
					FillGroups();
				}); // Do not wait until server responds

				// Member details are refreshed directly only when exactly one group was reloaded.
				if (groupsToReload.Count == 1)
					UpdateGroupMembers(groupsToReload[0]);
			}

			// A full contact refresh makes the per-desktop UpdateUsers call unnecessary. Without
			// one, only the changed desktop contents are updated, using the cached contacts.
			if (contactsChanged)
			{
				Contacts.Refresh();
				UpdateContacts();
			}
			else
				Contacts.UpdateUsers(personalDesktopContentChanged); // Update contents on personal desktop, uses cached contacts

			// Trashed and deleted events are raised only after all messages in the batch are
			// processed.
			trashedContents.ForEach(ContentEventHolder.InvokeTrashed);
			deletedContents.ForEach(ContentEventHolder.InvokeDeleted);

			// Update 'Group' contents
			if (groupContentChanged.Count > 0 || updateContentListInstant.Count > 0)
			{
				// Groups in the instant list are excluded from the delayed update, so no group is
				// updated twice. For example, instant {A} and changed {A, B} sends only B to
				// UpdateContentList.
				PersonalDesktop.AllContents.Refresh();
				GroupControl.UpdateContentListInstant(updateContentListInstant.ToArray());
				GroupControl.UpdateContentList(groupContentChanged.Where(i => !updateContentListInstant.Contains(i)).ToArray());
			}

			if (contentAddedToGroup.Count > 0)
			{
				// Group e-mails are collected per group when their UserState is None. If any
				// exist, a single modal dialog lists them all.
				var groupEmailDict = Cache.GroupEmails.Get(contentAddedToGroup.ToArray(), true);
				var notEnoughSpaceGroupEmailDict = new Dictionary<Guid, List<GroupEmail>>(GuidComparer.Instance);
				foreach (var keyValuePair in groupEmailDict)
					foreach (var groupEmail in keyValuePair.Value)
						if (groupEmail.UserState == GroupEmailState.None)
						{
							if (!notEnoughSpaceGroupEmailDict.TryGetValue(keyValuePair.Key, out var groupEmails))
								notEnoughSpaceGroupEmailDict[keyValuePair.Key] = groupEmails = new List<GroupEmail>();
							groupEmails.Add(groupEmail);
						}
				if (notEnoughSpaceGroupEmailDict.Count > 0)
				{
					// Invoke runs the dialog on the form's UI thread and blocks until it is
					// closed.
					Invoke(new Action(() =>
					{
						var dialog = new GroupEmailDialog(notEnoughSpaceGroupEmailDict);
						dialog.ShowDialog();
					}));
				}
			}

			// Update Desktopforms (e. g. to update groups)
			foreach (Guid desktopId in groupTrashChanged)
				GroupControl.UpdateDesktop(desktopId); // Check whether group contents changed

			// Changed and created contents go to both GroupControl and mainContentControl as
			// separate calls.
			GroupControl.UpdateContent(contentChanged.ToArray());
			GroupControl.UpdateContent(contentCreated.ToArray());

			mainContentControl.UpdateItems(contentChanged.ToArray());
			mainContentControl.UpdateItems(contentCreated.ToArray());

			// Each collected magnet entry, whether created or deleted, is passed to
			// AddMagnetToTree in arrival order.
			foreach (var groupMagnetId in groupMagnetIds)
				GroupControl.AddMagnetToTree(groupMagnetId.GroupId, groupMagnetId.MagnetId);

			groupStampTreeChanged.ForEach(GroupControl.UpdateStampTree);

			foreach (var keyValuePair in visualStampsAdded)
				GroupControl.UpdateVisualStamp(keyValuePair.Key, keyValuePair.Value, true);

			foreach (var keyValuePair in visualStampsRemoved)
				GroupControl.UpdateVisualStamp(keyValuePair.Key, keyValuePair.Value, false);

			// ExtractAll moves each group's collected condition ids out of the SimpleList into the
			// single AddClickFinderCondition call.
			foreach (var keyValuePair in clickFinderConditionsNew)
				GroupControl.AddClickFinderCondition(keyValuePair.Key, keyValuePair.Value.ExtractAll().ToArray());

            // Then interpret changes.
            contentNamesChanged.ForEach(ContentEventHolder.InvokeNameChanged);
			// Events are raised per id, after the views above have been updated.
			contentIconsChanged.ForEach(ContentEventHolder.InvokeIconChanged);
			contentAnnotationsChanged.ForEach(ContentEventHolder.InvokeAnnotationsChanged);
			contentImagesChanged.ForEach(ContentEventHolder.InvokePreviewImageChanged);
			contentLayerImagesChanged.ForEach(ContentEventHolder.InvokeLayerImageChanged);
			contentStreamChanged.ForEach(ContentEventHolder.InvokeStreamChanged);
			contentChanged.ForEach(ContentEventHolder.InvokeContentChanged);
			// Each web link id is refreshed in Cache.WebLinks.
			webLinksChanged.ForEach(Cache.WebLinks.Update);

            // UpdateMainContentControl runs once per batch, and only when at least one content
            // changed.
            if (contentChanged.Count > 0)
				UpdateMainContentControl();

			// Update Dashboard
			if (removedGroups.Count > 0)
				Dashboard.Instance.Update();
			else // Only update changed categories
			{
				// Without removed groups, only the dashboard sections touched by the batch are
				// refreshed. Deleted messages force both the new-documents and the last-edited
				// sections.
				Dashboard.Instance.UpdateOnDesktop(affectedContentInfos);

				if (deletedMessages.Count > 0)
				{
					addedContentFeatureChanged = true;
					doUpdateLastEdited = true;
				}

				if (addedContentFeatureChanged)
					Dashboard.Instance.UpdateNewDocs();

				if (doUpdateLastEdited)
					Dashboard.Instance.UpdateLastEdited();
			}

			// Notify message group control
			mainMessageGroupControl.InvokeUpdate();

			// Only the first matching branch reloads the toolbox, in this order: group collection,
			// left group, changed content, created content, stamp after group changes. The flag
			// lets the fallback below run only when no branch reloaded it.
			bool topContentManuallyReloaded = false;
			Guid toolboxContentId = Toolbox.ContentId;

			if (Toolbox.Content is GroupContentCollection groupContentCollection)
			{
				groupContentCollection.ReloadContent(contentChanged.ToArray());
				topContentManuallyReloaded = true;
			}
			else if (removedGroups.Contains(toolboxContentId))
			{
				// The toolbox showed a group this user left, so it switches to this user's own
				// contact.
				Toolbox.Show(Contacts.Me);
				topContentManuallyReloaded = true;
			}
			else if (contentChanged.Contains(toolboxContentId))
				topContentManuallyReloaded = Toolbox.ReloadContent(toolboxContentId);
			else if (contentCreated.Contains(toolboxContentId))
				topContentManuallyReloaded = Toolbox.ReloadContent(toolboxContentId, false);
			else if (groupsChanged)
			{
				if (Toolbox.Content is TorviviaStamp stamp)
				{
					GroupControl.UpdateStampTree(stamp.GroupId);
					// After group changes, a stamp shown in the toolbox gets its group's stamp
					// tree and itself reloaded.
					Toolbox.ReloadContent(stamp.Id);
					topContentManuallyReloaded = true;
				}
			}

			if (!topContentManuallyReloaded)
			{
				// BinarySearch requires webLinksChanged to be sorted. That list is only ever
				// filled through InsertBinaryIfNotExists.
				if (webLinksChanged.BinarySearch(toolboxContentId) >= 0)
				{
					if (Toolbox.Content is TorviviaContent)
						Toolbox.UpdateWebLinks(toolboxContentId);
				}
				else
				{
					// If the toolbox target was deleted in this batch, the toolbox shows the
					// owning group, or this user's contact when the group is not found.
					var deletedMessage = deletedMessages.Find(imm => imm.GetTargetId() == toolboxContentId);
					if (deletedMessage != null) {
						// target content was deleted, move to desktop
						Toolbox.Show((IToolboxItem)Groups.Instance.TryGetGroup(deletedMessage.GroupId) ?? Contacts.Me);
					}
					else
					{
						// When nothing else applies, only the toolbox's message list is refreshed.
						Toolbox.RefreshMessages(false);
					}
				}
			}

			// The new-message count is signalled once per batch, after all views have been
			// updated.
			InvokeNewMessageCountChanged(null);
		}
	}
}
