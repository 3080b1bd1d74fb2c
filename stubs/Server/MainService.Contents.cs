// Stands in for the document-management server, which can't be had: documents: listing, creating,
// names and icons, recycle bin, check-out and versions.
using System;
using System.Collections.Generic;
using System.Linq;
using GarleVia;
using Torvivia.WindowsClient.TorviviaServiceReference;

namespace Torvivia.ServerStandIn
{
    internal sealed partial class MainService
    {
        /// <summary>
        /// The document if the caller is a member of its group.
        /// </summary>
        private Store.Doc Readable(Guid contentId, Guid userId)
        {
            return _store.Docs.TryGetValue(contentId, out var doc) && _store.IsMember(doc.Content.GroupId, userId) ? doc : null;
        }

        /// <summary>
        /// The document if the caller may change it: an editor of its group, and nobody else has it
        /// checked out.
        /// </summary>
        private Store.Doc Editable(Guid contentId, Guid userId)
        {
            var doc = Readable(contentId, userId);
            return doc != null && _store.CanEdit(doc.Content.GroupId, userId) && (doc.Content.CheckedOutById == Guid.Empty || doc.Content.CheckedOutById == userId) ? doc : null;
        }

        /// <summary>
        /// A page of documents (StartRow counts from one), as they are sent: without their
        /// properties unless asked for.
        /// </summary>
        private TorviviaContent[] Page(IEnumerable<Store.Doc> docs, Guid sortFieldId, bool descending, long startRow, int count, bool withProperties, MagnetAffinity affinity = MagnetAffinity.None)
        {
            return _store.Sorted(docs, sortFieldId, descending).Skip((int)Math.Max(0, startRow - 1)).Take(count == 0 ? int.MaxValue : count)
                .Select(d => Sent(d.Content, withProperties, affinity)).ToArray();
        }

        private static TorviviaContent Sent(TorviviaContent content, bool withProperties, MagnetAffinity affinity = MagnetAffinity.None)
        {
            var sent = Store.Clone(content);
            if (!withProperties)
                sent.Properties = null;
            sent.AffinityType = affinity;
            return sent;
        }

        public GetGroupContentResponse GetGroupContent(GetGroupContentArg arg)
        {
            if (arg.GroupId != Guid.Empty && !_store.IsMember(arg.GroupId, Me))
                return new GetGroupContentResponse { Result = GetGroupContentResult.ErrorGettingGroupContent };
            var docs = GroupContents(arg.GroupId, arg.VisibilityStatus, arg.IgnoreMagnetAffinity).ToList();
            return new GetGroupContentResponse
            {
                Result = GetGroupContentResult.Successfully,
                TotalCount = docs.Count,
                Contents = Page(docs, arg.SortFieldId, arg.Descending, arg.StartRow, arg.Count, arg.WithProperties)
            };
        }

        private IEnumerable<Store.Doc> MagnetContents(Guid magnetId, MagnetAffinity affinity, bool ignoreDynamicOfChildren, CheckedOutStateFilter filter, Guid me)
        {
            return _store.ContentsOfMagnet(magnetId, affinity == MagnetAffinity.None ? MagnetAffinity.Any : affinity, ignoreDynamicOfChildren).Where(d =>
            {
                var by = d.Content.CheckedOutById;
                var state = by == Guid.Empty ? CheckedOutStateFilter.NotCheckedOut : by == me ? CheckedOutStateFilter.CheckedOutByUser : (CheckedOutStateFilter)4;
                return filter == CheckedOutStateFilter.None || (filter & state) != 0;
            });
        }

        public GetMagnetContentResponse GetMagnetContent(GetMagnetContentArg arg)
        {
            var me = Me;
            if (!_store.Magnets.TryGetValue(arg.MagnetId, out var magnet) || !_store.IsMember(magnet.GroupId, me))
                return new GetMagnetContentResponse { Result = GetMagnetContentResult.ErrorGettingMagnetContent };
            var docs = MagnetContents(arg.MagnetId, arg.AffinityType, arg.IgnoreDynContWithDynChildAffinity, arg.CheckedOutStateFilter, me).ToList();
            var page = _store.Sorted(docs, arg.SortFieldId, arg.Descending).Skip((int)Math.Max(0, arg.StartRow - 1)).Take(arg.Count == 0 ? int.MaxValue : arg.Count)
                .Select(d => Sent(d.Content, arg.WithProperties, _store.IsStatic(arg.MagnetId, d.Content.Id) ? MagnetAffinity.Static : MagnetAffinity.Dynamic)).ToArray();
            return new GetMagnetContentResponse { Result = GetMagnetContentResult.Successfully, TotalCount = docs.Count, Contents = page };
        }

        /// <summary>
        /// The first content of the magnet in the order asked for that is not to be skipped (and
        /// editable, when asked).
        /// </summary>
        public GetNextMagnetContentResponse GetNextMagnetContent(GetNextMagnetContentArg arg)
        {
            var me = Me;
            if (!_store.Magnets.TryGetValue(arg.MagnetId, out var magnet) || !_store.IsMember(magnet.GroupId, me))
                return new GetNextMagnetContentResponse { Result = GetNextMagnetContentResult.InvalidArgument };
            var skip = new HashSet<Guid>(arg.SkipContentIds ?? new Guid[0]);
            var next = _store.Sorted(MagnetContents(arg.MagnetId, arg.AffinityType, arg.IgnoreDynContWithDynChildAffinity, arg.CheckedOutStateFilter, me), arg.SortFieldId, arg.Descending)
                .FirstOrDefault(d => !skip.Contains(d.Content.Id) && (!arg.MustBeEditable || Editable(d.Content.Id, me) != null) && (!arg.MustHavePreview || d.Files.Count > 0));
            return new GetNextMagnetContentResponse { Result = GetNextMagnetContentResult.Successfully, Content = next?.Content };
        }

        public GetContentByIdsResponse GetContentByIds(GetContentByIdsArg arg)
        {
            var me = Me;
            return new GetContentByIdsResponse
            {
                Result = GetContentByIdsResult.Successfully,
                Contents = Array((arg.ContentIds ?? new Guid[0]).Select(id => _store.Item(id, me)).Where(c => c != null))
            };
        }

        public GetTorviviaContentByIdResponse GetTorviviaContentById(GetTorviviaContentByIdArg arg)
        {
            var content = _store.Item(arg.Id, Me);
            return new GetTorviviaContentByIdResponse
            {
                Result = content != null ? GetTorviviaContentByIdResult.Successfully : GetTorviviaContentByIdResult.ErrorGettingTorviviaContentById,
                Content = content
            };
        }

        /// <summary>
        /// Names and icons; an icon only where one was set.
        /// </summary>
        public GetContentDetailsResponse GetContentDetails(GetContentDetailsArg arg)
        {
            var details = (arg.Requests ?? new ContentDetailRequest[0]).Select(r =>
            {
                var detail = new ContentDetail { Id = r.ContentId };
                if ((r.Type & ContentDetailType.Name) != 0 && _store.Names.TryGetValue(r.ContentId, out var name))
                {
                    detail.Name = name;
                    detail.Type |= ContentDetailType.Name;
                }
                if ((r.Type & ContentDetailType.Icon) != 0 && _store.Icons.TryGetValue(r.ContentId, out var icon))
                {
                    detail.Icon = icon;
                    detail.Type |= ContentDetailType.Icon;
                }
                return detail;
            });
            return new GetContentDetailsResponse { Result = GetContentDetailsResult.Successfully, ContentDetails = details.ToArray() };
        }

        public CreateNewContentResponse CreateNewContent(CreateNewContentArg arg)
        {
            var me = Me;
            if (string.IsNullOrWhiteSpace(arg.Name))
                return new CreateNewContentResponse { Result = CreateNewContentResult.MissingName };
            if (!_store.CanEdit(arg.GroupId, me))
                return new CreateNewContentResponse { Result = CreateNewContentResult.NotAuthorized };
            var name = arg.Name.Trim();
            var existing = _store.DocNamed(arg.GroupId, name);
            if (existing != null)
            {
                if (!arg.GenerateNonExistingNameIfNameExists)
                {
                    var c = existing.Content;
                    var result = c.VisibilityStatus == VisibilityStatus.Trashed ? CreateNewContentResult.NameExistsAndIsTrashed
                        : c.CheckedOutById == me ? CreateNewContentResult.NameExistsAndIsCheckedOutByMyself
                        : c.CheckedOutById != Guid.Empty ? CreateNewContentResult.NameExistsAndIsCheckedOutByOther
                        : c.State != ContentState.Ready ? CreateNewContentResult.NameExistsAndIsInProgress
                        : CreateNewContentResult.NameExists;
                    return new CreateNewContentResponse { Result = result, ContentId = c.Id, Name = name };
                }
                name = _store.FreeName(arg.GroupId, name);
            }
            var doc = _store.NewDoc(arg.GroupId, name, me);
            var content = doc.Content;
            content.FileCreateDate = arg.FileCreateDate;
            content.FileChangeDate = arg.FileChangeDate;
            content.FileLength = arg.FileLength;
            content.FileImportPath = arg.FileImportPath;
            if (arg.CheckOut)
            {
                // A document made on the desktop has no saved version (0) until it is checked in.
                content.Version = 0;
                content.CheckedOutById = me;
                content.CheckedOutDate = DateTime.Now;
                doc.CheckedOutInstance = arg.ClientInstanceId;
            }
            var attached = _store.Magnets.TryGetValue(arg.MagnetId, out var magnet) && magnet.GroupId == arg.GroupId;
            if (attached)
                _store.AttachedTo(arg.MagnetId).Add(content.Id);
            _store.Notify(me, arg.GroupId, content.Id, ItemMessageType.ContentCreated);
            if (arg.CheckOut)
                _store.Notify(me, arg.GroupId, content.Id, ItemMessageType.CheckedOutContent);
            return new CreateNewContentResponse { Result = CreateNewContentResult.Successfully, ContentId = content.Id, Name = name, AttachedToMagnet = attached };
        }

        /// <summary>
        /// The uploaded stream becomes the content's first file; a group that allows no duplicates
        /// refuses a file it already holds.
        /// </summary>
        public AddStreamToContentResponse AddStreamToContent(AddStreamToContentArg arg)
        {
            var me = Me;
            var doc = Editable(arg.ContentId, me);
            if (doc == null)
                return new AddStreamToContentResponse { Result = _store.Docs.ContainsKey(arg.ContentId) ? AddStreamToContentResult.ErrorAddingStreamToContent : AddStreamToContentResult.ContentDoesNotExist };
            if (!_store.Uploads.TryGetValue(arg.UploadedStreamId, out var upload) || !upload.Finished)
                return new AddStreamToContentResponse { Result = AddStreamToContentResult.ErrorAddingStreamToContent };
            if (_store.Groups.TryGetValue(doc.Content.GroupId, out var group) && group.AllowDuplicatedContent == AllowDuplicatedContentType.No)
            {
                var duplicate = _store.DocsOf(group.Id).FirstOrDefault(d => d != doc && d.Files.Count > 0 && _store.SameFile(d.Files[d.Files.Count - 1], arg.UploadedStreamId));
                if (duplicate != null)
                    return new AddStreamToContentResponse { Result = AddStreamToContentResult.ContentWithSameFileExistsInGroup, IdOfDuplicate = duplicate.Content.Id, NameOfDuplicate = _store.NameOf(duplicate.Content.Id) };
            }
            doc.Files.Add(arg.UploadedStreamId);
            doc.Content.FileVersion = doc.Files.Count;
            doc.Content.FileId = arg.UploadedStreamId.ToString("N");
            _store.Notify(me, doc.Content.GroupId, doc.Content.Id, ItemMessageType.StreamChanged);
            return new AddStreamToContentResponse { Result = AddStreamToContentResult.Successfully };
        }

        public UpdateContentStreamResponse UpdateContentStream(UpdateContentStreamArg arg)
        {
            var me = Me;
            var doc = Editable(arg.ContentId, me);
            if (doc == null)
                return new UpdateContentStreamResponse { Result = _store.Docs.ContainsKey(arg.ContentId) ? UpdateContentStreamResult.ContentIsCurrentlyNotEditable : UpdateContentStreamResult.NotAuthorized };
            if (doc.Content.IsVisualStamped == true)
                return new UpdateContentStreamResponse { Result = UpdateContentStreamResult.VisualStampedContentNotEditable };
            if (!_store.Uploads.TryGetValue(arg.UploadedStreamId, out var upload) || !upload.Finished)
                return new UpdateContentStreamResponse { Result = UpdateContentStreamResult.ErrorUpdatingContentStream };
            var content = doc.Content;
            if (content.CheckedOutById == me)
            {
                // A checked-out content gets its new file with ApplyNewVersions.
                doc.BeforeNewFile = doc.BeforeNewFile ?? Store.Clone(content);
                doc.NewFile = arg.UploadedStreamId;
                doc.Synchronized = true;
            }
            else
            {
                doc.Files.Add(arg.UploadedStreamId);
                _store.Changed(doc, me, true);
            }
            content.FileChangeDate = arg.FileChangeDate;
            content.FileCreateDate = arg.FileCreateDate;
            content.FileLength = arg.FileLength;
            content.FileImportPath = arg.FileImportPath ?? content.FileImportPath;
            _store.Notify(me, content.GroupId, content.Id, ItemMessageType.StreamChanged);
            return new UpdateContentStreamResponse { Result = UpdateContentStreamResult.Successfully };
        }

        /// <summary>
        /// Renames a content, magnet, stamp, group (administrators) or the caller himself.
        /// </summary>
        public SetNameResponse SetName(SetNameArg arg)
        {
            var me = Me;
            var name = arg.NewName?.Trim();
            if (string.IsNullOrEmpty(name))
                return new SetNameResponse { Result = SetNameResult.ErrorSettingName };
            var groupId = _store.Groups.ContainsKey(arg.ContentId) ? arg.ContentId : _store.GroupOf(arg.ContentId);
            if (arg.ContentId == me) { }
            else if (_store.Docs.TryGetValue(arg.ContentId, out var doc))
            {
                if (Editable(arg.ContentId, me) == null)
                    return new SetNameResponse { Result = _store.CanEdit(groupId, me) ? SetNameResult.ContentIsCurrentlyNotEditable : SetNameResult.NotAuthorized };
                if (_store.DocNamed(groupId, name, doc) != null)
                    return new SetNameResponse { Result = SetNameResult.NameExists };
                _store.Changed(doc, me);
            }
            else if (groupId == Guid.Empty || (groupId == arg.ContentId ? !_store.IsAdmin(groupId, me) : _store.RoleOf(groupId, me) < Role.Designer))
                return new SetNameResponse { Result = SetNameResult.NotAuthorized };
            var oldName = _store.NameOf(arg.ContentId);
            _store.Names[arg.ContentId] = name;
            _store.Notify(me, groupId, arg.ContentId == groupId ? Guid.Empty : arg.ContentId, ItemMessageType.NameChanged, oldName);
            return new SetNameResponse { Result = SetNameResult.Successfully };
        }

        /// <summary>
        /// Sets the icon given; the stand-in draws none itself, so GenerateIcon drops the icon.
        /// </summary>
        public SetIconResponse SetIcon(SetIconArg arg)
        {
            var me = Me;
            var groupId = _store.Groups.ContainsKey(arg.ContentId) ? arg.ContentId : _store.GroupOf(arg.ContentId);
            if (arg.ContentId != me && !_store.CanEdit(groupId, me))
                return new SetIconResponse { Result = SetIconResult.ErrorSettingIcon };
            if (arg.NewIcon != null && !arg.GenerateIcon)
                _store.Icons[arg.ContentId] = arg.NewIcon;
            else
                _store.Icons.Remove(arg.ContentId);
            _store.Notify(me, groupId, arg.ContentId == groupId ? Guid.Empty : arg.ContentId, ItemMessageType.IconChanged);
            return new SetIconResponse { Result = SetIconResult.Successfully };
        }

        public TrashContentsResponse TrashContents(TrashContentsArg arg)
        {
            var me = Me;
            var docs = (arg.ContentIds ?? new Guid[0]).Select(id => Editable(id, me)).ToList();
            if (docs.Contains(null))
                return new TrashContentsResponse { Result = TrashContentsResult.ErrorTrashingContent };
            foreach (var doc in docs)
                SetVisibility(doc, VisibilityStatus.Trashed, ItemMessageType.Trashed, me);
            return new TrashContentsResponse { Result = TrashContentsResult.Successfully };
        }

        private void SetVisibility(Store.Doc doc, VisibilityStatus visibility, ItemMessageType message, Guid me)
        {
            doc.Content.VisibilityStatus = visibility;
            doc.Content.ChangeDate = DateTime.Now;
            doc.Content.EditorId = me;
            _store.Notify(me, doc.Content.GroupId, doc.Content.Id, message);
        }

        /// <summary>
        /// A trashed content comes back unless a visible one has taken its name meanwhile.
        /// </summary>
        public RestoreContentsResponse RestoreContents(RestoreContentsArg arg)
        {
            var me = Me;
            var restored = (arg.ContentIds ?? new Guid[0]).Select(id => Editable(id, me))
                .Where(d => d != null && d.Content.VisibilityStatus == VisibilityStatus.Trashed && _store.DocNamed(d.Content.GroupId, _store.NameOf(d.Content.Id), d)?.Content.VisibilityStatus != VisibilityStatus.Normal)
                .ToList();
            foreach (var doc in restored)
                SetVisibility(doc, VisibilityStatus.Normal, ItemMessageType.Restored, me);
            return new RestoreContentsResponse
            {
                Result = restored.Count == (arg.ContentIds?.Length ?? 0) ? RestoreContentsResult.Successfully : RestoreContentsResult.ErrorRestoringContent,
                RestoredContentIds = restored.Select(d => d.Content.Id).ToArray()
            };
        }

        public RestoreAllContentsOfGroupResponse RestoreAllContentsOfGroup(RestoreAllContentsOfGroupArg arg)
        {
            var me = Me;
            if (arg.GroupId != Guid.Empty && !_store.CanEdit(arg.GroupId, me))
                return new RestoreAllContentsOfGroupResponse { Result = RestoreAllContentsOfGroupResult.NotAuthorized };
            RestoreContents(new RestoreContentsArg { ContentIds = GroupContents(arg.GroupId, VisibilityStatus.Trashed, MagnetAffinity.None).Where(d => _store.CanEdit(d.Content.GroupId, me)).Select(d => d.Content.Id).ToArray() });
            return new RestoreAllContentsOfGroupResponse { Result = RestoreAllContentsOfGroupResult.Successfully };
        }

        /// <summary>
        /// Deletes trashed contents for good; archived ones stay until their archive time ends.
        /// </summary>
        public DeleteTrashedContentsResponse DeleteTrashedContents(DeleteTrashedContentsArg arg)
        {
            var me = Me;
            var deleted = (arg.ContentIds ?? new Guid[0]).Select(id => Editable(id, me))
                .Where(d => d != null && d.Content.VisibilityStatus == VisibilityStatus.Trashed && !(d.Content.ArchiveEndDate > DateTime.Now.Ticks)).ToList();
            foreach (var doc in deleted)
            {
                _store.Notify(me, doc.Content.GroupId, Guid.Empty, ItemMessageType.ContentDeleted, doc.Content.Id.ToString("N") + " " + _store.NameOf(doc.Content.Id));
                _store.Delete(doc);
            }
            return new DeleteTrashedContentsResponse
            {
                Result = deleted.Count == (arg.ContentIds?.Length ?? 0) ? DeleteTrashedContentsResult.Successfully : DeleteTrashedContentsResult.ErrorDeletingTrashedContents,
                DeletedContentIds = deleted.Select(d => d.Content.Id).ToArray()
            };
        }

        /// <summary>
        /// Empties the recycle bins of all groups the caller administers.
        /// </summary>
        public ClearRecycleBinResponse ClearRecycleBin(ClearRecycleBinArg arg)
        {
            var me = Me;
            var ids = _store.Docs.Values.Where(d => d.Content.VisibilityStatus == VisibilityStatus.Trashed && _store.IsAdmin(d.Content.GroupId, me)).Select(d => d.Content.Id).ToArray();
            var result = DeleteTrashedContents(new DeleteTrashedContentsArg { ContentIds = ids });
            return new ClearRecycleBinResponse { Result = result.Result == DeleteTrashedContentsResult.Successfully ? ClearRecycleBinResult.Successfully : ClearRecycleBinResult.ErrorClearingRecycleBin };
        }

        public CheckOutContentsResponse CheckOutContents(CheckOutContentsArg arg)
        {
            var me = Me;
            var ids = arg.ContentIds ?? new Guid[0];
            var notCheckedOut = new List<Guid>();
            var done = 0;
            foreach (var id in ids)
            {
                var doc = Editable(id, me);
                if (doc == null || doc.Content.VisibilityStatus != VisibilityStatus.Normal)
                {
                    notCheckedOut.Add(id);
                    continue;
                }
                if (doc.Content.CheckedOutById == me)
                    continue;
                doc.Content.CheckedOutById = me;
                doc.Content.CheckedOutDate = DateTime.Now;
                doc.CheckedOutInstance = arg.ClientInstanceId;
                doc.Synchronized = true;
                done++;
                _store.Notify(me, doc.Content.GroupId, id, ItemMessageType.CheckedOutContent);
            }
            return new CheckOutContentsResponse
            {
                Result = notCheckedOut.Count == ids.Length ? (ids.Length == 0 ? CheckOutContentsResult.NotNecessary : CheckOutContentsResult.ErrorCheckingOutContents)
                    : notCheckedOut.Count > 0 ? CheckOutContentsResult.PartiallySuccessfull
                    : done == 0 ? CheckOutContentsResult.NotNecessary : CheckOutContentsResult.Successfully,
                NotCheckedOutContentIds = notCheckedOut.ToArray()
            };
        }

        /// <summary>
        /// The files uploaded while checked out become new versions; with CheckIn the contents are
        /// checked in.
        /// </summary>
        public ApplyNewVersionsResponse ApplyNewVersions(ApplyNewVersionsArg arg)
        {
            var me = Me;
            var ids = arg.ContentIds ?? new Guid[0];
            if (ids.Length == 0)
                return new ApplyNewVersionsResponse { Result = ApplyNewVersionsResult.InvalidArguments };
            var notApplied = new List<Guid>();
            foreach (var id in ids)
            {
                var doc = Readable(id, me);
                if (doc == null || doc.Content.CheckedOutById != me)
                {
                    notApplied.Add(id);
                    continue;
                }
                if (doc.NewFile != Guid.Empty)
                {
                    var before = doc.BeforeNewFile;
                    doc.Files.Add(doc.NewFile);
                    doc.NewFile = Guid.Empty;
                    doc.BeforeNewFile = null;
                    _store.Changed(doc, me, true);
                    // The version before keeps its own file's size and dates (the upload gave the content the new file's).
                    var earlier = doc.Versions[doc.Versions.Count - 1];
                    earlier.FileLength = before.FileLength;
                    earlier.FileCreateDate = before.FileCreateDate;
                    earlier.FileChangeDate = before.FileChangeDate;
                    _store.Notify(me, doc.Content.GroupId, id, ItemMessageType.NewVersionApplied);
                }
                if (arg.CheckIn)
                {
                    doc.Content.Version = Math.Max(doc.Content.Version, 1);
                    CheckIn(doc, me, ItemMessageType.CheckedInContent);
                }
            }
            return new ApplyNewVersionsResponse
            {
                Result = notApplied.Count == 0 ? ApplyNewVersionsResult.Successfully : notApplied.Count < ids.Length ? ApplyNewVersionsResult.PartiallySuccessfull : ApplyNewVersionsResult.ErrorApplyingNewVersions,
                NotAppliedContentIds = notApplied.ToArray(),
                DuplicatedContents = new Dictionary<string, string>()
            };
        }

        private void CheckIn(Store.Doc doc, Guid me, ItemMessageType message)
        {
            var before = doc.BeforeNewFile;
            if (message == ItemMessageType.RevertedCheckOut && before != null)
            {
                // The discarded upload's file details go with it.
                doc.Content.FileLength = before.FileLength;
                doc.Content.FileChangeDate = before.FileChangeDate;
                doc.Content.FileCreateDate = before.FileCreateDate;
                doc.Content.FileImportPath = before.FileImportPath;
            }
            doc.BeforeNewFile = null;
            doc.Content.CheckedOutById = Guid.Empty;
            doc.Content.CheckedOutDate = default(DateTime);
            doc.CheckedOutInstance = Guid.Empty;
            doc.NewFile = Guid.Empty;
            doc.Synchronized = true;
            _store.Notify(me, doc.Content.GroupId, doc.Content.Id, message);
        }

        public RevertCheckOutResponse RevertCheckOut(RevertCheckOutArg arg)
        {
            var me = Me;
            var ids = arg.ContentIds ?? new Guid[0];
            var notReverted = new List<Guid>();
            foreach (var id in ids)
            {
                var doc = Readable(id, me);
                if (doc == null || doc.Content.CheckedOutById != me && !_store.IsAdmin(doc.Content.GroupId, me))
                    notReverted.Add(id);
                else if (doc.Content.CheckedOutById != Guid.Empty)
                    CheckIn(doc, me, ItemMessageType.RevertedCheckOut);
            }
            return new RevertCheckOutResponse
            {
                Result = notReverted.Count == 0 ? RevertCheckOutResult.Successfully : notReverted.Count < ids.Length ? RevertCheckOutResult.PartiallySuccessfull : RevertCheckOutResult.ErrorRevertingCheckOut,
                NotRevertedContentIds = notReverted.ToArray()
            };
        }

        public GetCheckedOutContentsResponse GetCheckedOutContents(GetCheckedOutContentsArg arg)
        {
            var me = Me;
            return new GetCheckedOutContentsResponse
            {
                Result = GetCheckedOutContentsResult.Successfully,
                Contents = Array(_store.Docs.Values.Where(d => d.Content.CheckedOutById == me && _store.IsMember(d.Content.GroupId, me)).Select(d => d.Content))
            };
        }

        public GetCheckedOutContentsInfosResponse GetCheckedOutContentsInfos(GetCheckedOutContentsInfosArg arg)
        {
            var me = Me;
            return new GetCheckedOutContentsInfosResponse
            {
                Result = GetCheckedOutContentsInfosResult.Successfully,
                ContentsInfos = Array(_store.Docs.Values.Where(d => d.Content.CheckedOutById == me && _store.IsMember(d.Content.GroupId, me)).Select(d => _store.Info(d.Content.Id)))
            };
        }

        /// <summary>
        /// The caller's check-out ends without a new version.
        /// </summary>
        public DeleteFromDesktopResponse DeleteFromDesktop(DeleteFromDesktopArg arg)
        {
            var me = Me;
            var doc = Readable(arg.ContentId, me);
            // A document of the caller's that never got its file (an import left off) goes as well.
            var unfilled = doc != null && doc.Files.Count == 0 && doc.Content.CreatorId == me;
            if (doc == null || doc.Content.CheckedOutById != me && !unfilled)
                return new DeleteFromDesktopResponse { Result = DeleteFromDesktopResult.ErrorDeletingFromDesktop };
            if (doc.Content.Version == 0 || unfilled)
            {
                // Never checked in: the document goes.
                _store.Notify(me, doc.Content.GroupId, Guid.Empty, ItemMessageType.ContentDeleted, doc.Content.Id.ToString("N") + " " + _store.NameOf(doc.Content.Id));
                _store.Delete(doc);
                return new DeleteFromDesktopResponse { Result = DeleteFromDesktopResult.Successfully };
            }
            CheckIn(doc, me, ItemMessageType.RevertedCheckOut);
            return new DeleteFromDesktopResponse { Result = DeleteFromDesktopResult.Successfully };
        }

        public GetEditableContentStateResponse GetEditableContentState(GetEditableContentStateArg arg)
        {
            var me = Me;
            if (!_store.Docs.TryGetValue(arg.ContentId, out var doc))
                return new GetEditableContentStateResponse { Result = GetEditableContentStateResult.ContentDoesNotExist };
            if (!_store.CanEdit(doc.Content.GroupId, me))
                return new GetEditableContentStateResponse { Result = GetEditableContentStateResult.NotAuthorized };
            return new GetEditableContentStateResponse
            {
                Result = GetEditableContentStateResult.Successfully,
                CheckedOutById = doc.Content.CheckedOutById,
                State = doc.Content.State,
                VisibilityStatus = doc.Content.VisibilityStatus,
                NewName = _store.NameOf(doc.Content.Id)
            };
        }

        public GetVersionInfosResponse GetVersionInfos(GetVersionInfosArg arg)
        {
            var doc = Readable(arg.ContentId, Me);
            if (doc == null)
                return new GetVersionInfosResponse { Result = GetVersionInfosResult.ErrorGettingVersionInfos };
            // A content never changed has its first version only.
            var versions = doc.Content.VersionInfos.Length > 0 ? doc.Content.VersionInfos : new[] { Store.VersionInfoOf(doc.Content) };
            return new GetVersionInfosResponse { Result = GetVersionInfosResult.Successfully, Versions = versions };
        }

        public GetVersionResponse GetVersion(GetVersionArg arg)
        {
            var doc = Readable(arg.ContentId, Me);
            var version = doc == null ? null : arg.Version == doc.Content.Version ? doc.Content : doc.Versions.Find(v => v.Version == arg.Version);
            if (version == null)
                return new GetVersionResponse { Result = GetVersionResult.ErrorGettingVersion };
            return new GetVersionResponse { Result = GetVersionResult.Successfully, Content = version, Name = _store.NameOf(arg.ContentId) };
        }

        /// <summary>
        /// The file (with its size and dates) and properties of the earlier version become a new version.
        /// </summary>
        public RestoreContentVersionResponse RestoreContentVersion(RestoreContentVersionArg arg)
        {
            var me = Me;
            var doc = Readable(arg.ContentId, me);
            if (doc == null || !_store.CanEdit(doc.Content.GroupId, me))
                return new RestoreContentVersionResponse { Result = RestoreContentVersionResult.NotAuthorized };
            if (Editable(arg.ContentId, me) == null)
                return new RestoreContentVersionResponse { Result = RestoreContentVersionResult.ContentIsCurrentlyNotEditable };
            if (arg.Version == doc.Content.Version)
                return new RestoreContentVersionResponse { Result = RestoreContentVersionResult.NotNecessary };
            var old = doc.Versions.Find(v => v.Version == arg.Version);
            if (old == null)
                return new RestoreContentVersionResponse { Result = RestoreContentVersionResult.VersionNotAvailable };
            var fileChanged = old.FileVersion != doc.Content.FileVersion && old.FileVersion > 0;
            if (fileChanged)
                doc.Files.Add(doc.Files[old.FileVersion - 1]);
            _store.Changed(doc, me, fileChanged);
            if (fileChanged)
            {
                doc.Content.FileLength = old.FileLength;
                doc.Content.FileCreateDate = old.FileCreateDate;
                doc.Content.FileChangeDate = old.FileChangeDate;
            }
            doc.Content.Properties = old.Properties;
            _store.Notify(me, doc.Content.GroupId, doc.Content.Id, ItemMessageType.OldVersionRestored);
            return new RestoreContentVersionResponse { Result = RestoreContentVersionResult.Successfully };
        }

        /// <summary>
        /// The source's file (with its size and dates) is appended to the target as its new file
        /// version; the source is deleted. Only files of the same kind in the same
        /// group are merged.
        /// </summary>
        public MergeContentsResponse MergeContents(MergeContentsArg arg)
        {
            var me = Me;
            var source = Editable(arg.SourceContentId, me);
            var target = Editable(arg.TargetContentId, me);
            if (source == null || target == null || source == target)
                return new MergeContentsResponse { Result = MergeContentsResult.InvalidArgument };
            if (source.Content.GroupId != target.Content.GroupId)
                return new MergeContentsResponse { Result = MergeContentsResult.DifferentGroups };
            if (!string.Equals(System.IO.Path.GetExtension(_store.NameOf(source.Content.Id)), System.IO.Path.GetExtension(_store.NameOf(target.Content.Id)), StringComparison.OrdinalIgnoreCase))
                return new MergeContentsResponse { Result = MergeContentsResult.DifferentFileExtensions };
            if (target.Content.IsVisualStamped == true)
                return new MergeContentsResponse { Result = MergeContentsResult.VisualStampedContentNotMergable };
            if (source.Files.Count == 0 || target.Content.CheckedOutById != Guid.Empty)
                return new MergeContentsResponse { Result = MergeContentsResult.CurrentlyNotMergable };
            target.Files.Add(source.Files[source.Files.Count - 1]);
            _store.Changed(target, me, true);
            target.Content.FileLength = source.Content.FileLength;
            target.Content.FileCreateDate = source.Content.FileCreateDate;
            target.Content.FileChangeDate = source.Content.FileChangeDate;
            _store.Notify(me, source.Content.GroupId, Guid.Empty, ItemMessageType.ContentDeleted, source.Content.Id.ToString("N") + " " + _store.NameOf(source.Content.Id));
            _store.Delete(source);
            _store.Notify(me, target.Content.GroupId, target.Content.Id, ItemMessageType.StreamChanged);
            return new MergeContentsResponse { Result = MergeContentsResult.Successfully };
        }

        public UpdateContentArchiveResponse UpdateContentArchive(UpdateContentArchiveArg arg)
        {
            var me = Me;
            var ids = (arg.ContentIds ?? new Guid[0]).Concat(arg.ContentId == Guid.Empty ? new Guid[0] : new[] { arg.ContentId }).Distinct().ToList();
            if (ids.Count == 0)
                return new UpdateContentArchiveResponse { Result = UpdateContentArchiveResult.InvalidArguments };
            var results = new Dictionary<Guid, UpdateContentArchiveResult>();
            foreach (var id in ids)
            {
                var doc = Editable(id, me);
                if (doc == null)
                {
                    results[id] = UpdateContentArchiveResult.NotAuthorized;
                    continue;
                }
                var end = _store.ArchiveEnd(doc, arg.ArchiveSettings);
                if (doc.Content.ArchiveEndDate > DateTime.Now.Ticks && (end == null || end < doc.Content.ArchiveEndDate))
                {
                    results[id] = UpdateContentArchiveResult.NotAllowed;
                    continue;
                }
                doc.Content.ArchiveEndDate = end;
                results[id] = UpdateContentArchiveResult.Successfully;
                _store.Notify(me, doc.Content.GroupId, id, ItemMessageType.Archived, (end ?? 0).ToString(System.Globalization.CultureInfo.InvariantCulture));
            }
            var succeeded = results.Values.Count(r => r == UpdateContentArchiveResult.Successfully);
            return new UpdateContentArchiveResponse
            {
                Result = succeeded == ids.Count ? UpdateContentArchiveResult.Successfully : succeeded > 0 ? UpdateContentArchiveResult.PartialSuccessfully : results.Values.First(),
                SingleResults = results
            };
        }

        /// <summary>
        /// For the export: per group or magnet asked for, its contents and sub-magnets as a tree;
        /// a content stands for itself.
        /// </summary>
        public GetContentTreeResponse GetContentTree(GetContentTreeArg arg)
        {
            var me = Me;
            var ids = arg.Ids ?? new ContentId[0];
            var trees = new List<ContentTreeFolder>();
            var denied = 0;
            foreach (var id in ids)
            {
                var guid = id.Id;
                if (_store.Groups.ContainsKey(guid) && _store.IsMember(guid, me))
                    trees.Add(new ContentTreeFolder
                    {
                        Id = guid,
                        Name = _store.NameOf(guid),
                        Files = Array(_store.GroupContents(guid, VisibilityStatus.Normal, MagnetAffinity.Any).Select(d => d.Content.Id)),
                        Folders = Array(_store.MagnetsOf(guid).Where(m => m.ParentMagnetId == Guid.Empty).Select(m => _store.Tree(m.Id)))
                    });
                else if (_store.Magnets.TryGetValue(guid, out var magnet) && _store.IsMember(magnet.GroupId, me))
                    trees.Add(_store.Tree(guid));
                else if (Readable(guid, me) != null)
                    trees.Add(new ContentTreeFolder { Id = Guid.Empty, Files = new[] { guid }, Folders = new ContentTreeFolder[0] });
                else
                    denied++;
            }
            return new GetContentTreeResponse
            {
                Result = denied == 0 ? GetContentTreeResult.Successfully : denied < ids.Length ? GetContentTreeResult.PartiallyNotAuthorized : GetContentTreeResult.NotAuthorized,
                ContentTrees = trees.ToArray()
            };
        }

        public GetLastEditedContentsResponse GetLastEditedContents(GetLastEditedContentsArg arg)
        {
            var me = Me;
            return new GetLastEditedContentsResponse
            {
                Result = GetLastEditedContentsResult.Successfully,
                ContentInfos = Array(VisibleDocs(arg.GroupId, me).Where(d => d.Content.EditorId == me).OrderByDescending(d => d.Content.ChangeDate).Take(arg.MaxCount).Select(d => _store.Info(d.Content.Id)))
            };
        }

        public GetNewestContentsResponse GetNewestContents(GetNewestContentsArg arg)
        {
            var me = Me;
            return new GetNewestContentsResponse
            {
                Result = GetNewestContentsResult.Successfully,
                ContentInfos = Array(VisibleDocs(arg.GroupId, me).OrderByDescending(d => d.Content.CreateDate).Take(arg.MaxCount).Select(d => _store.Info(d.Content.Id)))
            };
        }

        /// <summary>
        /// The visible documents of one group, or of all the user's groups when none is given.
        /// </summary>
        private IEnumerable<Store.Doc> VisibleDocs(Guid groupId, Guid me)
        {
            return _store.Docs.Values.Where(d => d.Content.VisibilityStatus == VisibilityStatus.Normal && (groupId == Guid.Empty ? _store.IsMember(d.Content.GroupId, me) : d.Content.GroupId == groupId && _store.IsMember(groupId, me)));
        }

        public GetFavoritesResponse GetFavorites(GetFavoritesArg arg)
        {
            var account = Caller;
            return new GetFavoritesResponse
            {
                Result = GetFavoritesResult.Successfully,
                Favorites = Array(account.Favorites.Select(id => _store.Info(id)).Where(i => i != null && (_store.Groups.ContainsKey(i.GroupId) && _store.IsMember(i.GroupId, account.User.Id))))
            };
        }

        public SetFavoritesResponse SetFavorites(SetFavoritesArg arg)
        {
            var account = Caller;
            var ignored = new List<Guid>();
            foreach (var id in arg.Ids ?? new Guid[0])
            {
                if (arg.Remove ? !account.Favorites.Remove(id) : _store.Info(id) == null || !account.Favorites.Add(id))
                    ignored.Add(id);
            }
            return new SetFavoritesResponse { Result = SetFavoritesResult.Successfully, IgnoredIds = ignored.ToArray() };
        }

        /// <summary>
        /// Contents marked as templates: those of the caller's groups marked for their group, and
        /// all marked common.
        /// </summary>
        public GetContentTemplatesResponse GetContentTemplates(GetContentTemplatesArg arg)
        {
            var me = Me;
            return new GetContentTemplatesResponse
            {
                Result = GetContentTemplatesResult.Successfully,
                Templates = Array(_store.Docs.Values.Where(d => d.Content.VisibilityStatus == VisibilityStatus.Normal &&
                    (d.Content.TemplateType == TemplateType.Common || d.Content.TemplateType == TemplateType.Group && _store.IsMember(d.Content.GroupId, me))).Select(d => d.Content))
            };
        }

        public CreateContentWithTemplateResponse CreateContentWithTemplate(CreateContentWithTemplateArg arg)
        {
            var me = Me;
            if (!_store.Docs.TryGetValue(arg.TemplateContentId, out var template) || template.Content.TemplateType == TemplateType.None || template.Files.Count == 0)
                return new CreateContentWithTemplateResponse { Result = CreateContentWithTemplateResult.ErrorCreatingContentWithTemplate };
            var created = CreateNewContent(new CreateNewContentArg
            {
                GroupId = arg.GroupId,
                Name = arg.Name,
                FileCreateDate = DateTime.Now,
                FileChangeDate = DateTime.Now,
                FileLength = template.Content.FileLength,
                FileImportPath = template.Content.FileImportPath,
                // the client saves the new file on its desktop and edits it there
                CheckOut = true,
                ClientInstanceId = arg.ClientInstanceId
            });
            if (created.Result != CreateNewContentResult.Successfully)
                return new CreateContentWithTemplateResponse { Result = CreateContentWithTemplateResult.ErrorCreatingContentWithTemplate, CreateNewContentResult = created.Result, ContentId = created.ContentId };
            var doc = _store.Docs[created.ContentId];
            doc.Files.Add(template.Files[template.Files.Count - 1]);
            doc.Content.FileVersion = 1;
            doc.Content.FileId = template.Content.FileId;
            doc.Content.Properties = template.Content.Properties;
            return new CreateContentWithTemplateResponse { Result = CreateContentWithTemplateResult.Successfully, CreateNewContentResult = created.Result, ContentId = created.ContentId };
        }

        public UpdateTemplateTypeResponse UpdateTemplateType(UpdateTemplateTypeArg arg)
        {
            var me = Me;
            var doc = Readable(arg.ContentId, me);
            if (doc == null)
                return new UpdateTemplateTypeResponse { Result = UpdateTemplateTypeResult.InvalidArgument };
            if (_store.RoleOf(doc.Content.GroupId, me) < Role.Designer)
                return new UpdateTemplateTypeResponse { Result = UpdateTemplateTypeResult.NotAuthorized };
            doc.Content.TemplateType = arg.TemplateType;
            _store.Notify(me, doc.Content.GroupId, doc.Content.Id, ItemMessageType.TemplateTypeChanged);
            return new UpdateTemplateTypeResponse { Result = UpdateTemplateTypeResult.Successfully };
        }

        /// <summary>
        /// The stand-in keeps no e-mail text templates.
        /// </summary>
        public GetTemplateTextResponse GetTemplateText(GetTemplateTextArg arg)
        {
            return new GetTemplateTextResponse { Result = GetTemplateTextResult.ErrorGettingTemplateText };
        }

        public SetPlaceholderBehaviorResponse SetPlaceholderBehavior(SetPlaceholderBehaviorArg arg)
        {
            var me = Me;
            var doc = Readable(arg.ContentId, me);
            if (doc == null)
                return new SetPlaceholderBehaviorResponse { Result = SetPlaceholderBehaviorResult.InvalidArgument };
            if (_store.RoleOf(doc.Content.GroupId, me) < Role.Designer)
                return new SetPlaceholderBehaviorResponse { Result = SetPlaceholderBehaviorResult.NotAuthorized };
            doc.Content.PlaceholderBehavior = arg.PlaceholderBehavior;
            return new SetPlaceholderBehaviorResponse { Result = SetPlaceholderBehaviorResult.Successfully };
        }

        /// <summary>
        /// Beaming sends a document to the user's mobile devices; the stand-in knows none.
        /// </summary>
        public BeamDocumentResponse BeamDocument(BeamDocumentArg arg)
        {
            return new BeamDocumentResponse { Result = Readable(arg.ContentId, Me) == null ? BeamDocumentResult.ErrorBeamingDocument : BeamDocumentResult.FoundNoDevices };
        }

        /// <summary>
        /// Links (or unlinks) contents as children of a parent content.
        /// </summary>
        public SetContentAssignmentResponse SetContentAssignment(SetContentAssignmentArg arg)
        {
            var me = Me;
            var parent = Readable(arg.ParentId, me);
            var children = (arg.ChildIds ?? new Guid[0]).Select(id => Readable(id, me)).ToList();
            if (parent == null || children.Count == 0 || children.Contains(null) || children.Contains(parent))
                return new SetContentAssignmentResponse { Result = SetContentAssignmentResult.InvalidArgument };
            if (!_store.CanEdit(parent.Content.GroupId, me))
                return new SetContentAssignmentResponse { Result = SetContentAssignmentResult.NotAuthorized };
            foreach (var child in children)
            {
                parent.Assignments.RemoveAll(a => a.ContentId == child.Content.Id);
                child.Assignments.RemoveAll(a => a.ContentId == parent.Content.Id);
                if (arg.DeAssign)
                    continue;
                parent.Assignments.Add(new ContentAssignment { ContentId = child.Content.Id, IsChildReference = true, Type = ContentAssignType.UserDefined });
                child.Assignments.Add(new ContentAssignment { ContentId = parent.Content.Id, IsChildReference = false, Type = ContentAssignType.UserDefined });
            }
            return new SetContentAssignmentResponse { Result = SetContentAssignmentResult.Successfully };
        }

        /// <summary>
        /// The stand-in reads no texts or metadata out of files beyond plain text files, so there
        /// is nothing to extract again.
        /// </summary>
        public ExtractContentResponse ExtractContent(ExtractContentArg arg)
        {
            return new ExtractContentResponse { Result = Readable(arg.ContentId, Me) == null ? ExtractContentResult.ErrorExtractingContent : ExtractContentResult.Successfully };
        }

        /// <summary>
        /// The documents of the group; with an empty group id those of all the caller's groups (his
        /// recycle bin).
        /// </summary>
        private IEnumerable<Store.Doc> GroupContents(Guid groupId, VisibilityStatus visibility, MagnetAffinity ignore) =>
            groupId != Guid.Empty ? _store.GroupContents(groupId, visibility, ignore) : _store.GroupsOf(Me).ToList().SelectMany(g => _store.GroupContents(g.Id, visibility, ignore));
    }
}
