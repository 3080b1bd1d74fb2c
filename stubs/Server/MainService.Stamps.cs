// Stands in for the document-management server, which can't be had: stamps, their fields and
// actions, visual stamps, and stamping contents.
using System;
using System.Collections.Generic;
using System.Linq;
using GarleVia;
using Torvivia.WindowsClient.TorviviaServiceReference;

namespace Torvivia.ServerStandIn
{
    internal sealed partial class MainService
    {
        private TorviviaStamp StampOf(Guid stampId, Guid userId) => _store.Stamps.TryGetValue(stampId, out var stamp) && _store.IsMember(stamp.GroupId, userId) ? stamp : null;

        /// <summary>
        /// The fields carry the stored definitions of their properties (those that came with the
        /// request lost their captions on the way in).
        /// </summary>
        private StampField[] Define(StampField[] fields)
        {
            foreach (var field in fields)
                field.PropertyDefinition = _store.PropertyDefinitions.TryGetValue(field.PropDefId, out var definition) ? definition : null;
            return fields;
        }

        public GetStampsResponse GetStamps(GetStampsArg arg)
        {
            if (!_store.IsMember(arg.GroupId, Me))
                return new GetStampsResponse { Result = GetStampsResult.ErrorGettingStamps };
            return new GetStampsResponse { Result = GetStampsResult.Successfully, Stamps = Array(_store.Stamps.Values.Where(s => s.GroupId == arg.GroupId)) };
        }

        public GetStampsByIdsResponse GetStampsByIds(GetStampsByIdsArg arg)
        {
            var me = Me;
            return new GetStampsByIdsResponse { Result = GetStampsByIdsResult.Successfully, Stamps = Array((arg.StampIds ?? new Guid[0]).Select(id => StampOf(id, me)).Where(s => s != null)) };
        }

        public GetStampFieldsResponse GetStampFields(GetStampFieldsArg arg)
        {
            if (StampOf(arg.StampId, Me) == null)
                return new GetStampFieldsResponse { Result = GetStampFieldsResult.NotAuthorized };
            return new GetStampFieldsResponse { Result = GetStampFieldsResult.Successfully, StampFields = _store.StampFields.TryGetValue(arg.StampId, out var fields) ? fields : new StampField[0] };
        }

        public GetStampActionsResponse GetStampActions(GetStampActionsArg arg)
        {
            if (StampOf(arg.StampId, Me) == null)
                return new GetStampActionsResponse { Result = GetStampActionsResult.ErrorGettingStampActions };
            return new GetStampActionsResponse { Result = GetStampActionsResult.Successfully, Actions = _store.StampActions.TryGetValue(arg.StampId, out var actions) ? actions : new StampAction[0] };
        }

        public CreateNewStampResponse CreateNewStamp(CreateNewStampArg arg)
        {
            var me = Me;
            if (_store.RoleOf(arg.GroupId, me) < Role.Designer)
                return new CreateNewStampResponse { Result = CreateNewStampResult.NotAuthorized };
            if (string.IsNullOrWhiteSpace(arg.Name))
                return new CreateNewStampResponse { Result = CreateNewStampResult.ErrorCreatingNewStamp };
            var name = arg.Name.Trim();
            if (_store.Stamps.Values.Any(s => s.GroupId == arg.GroupId && string.Equals(_store.NameOf(s.Id), name, StringComparison.OrdinalIgnoreCase)))
                return new CreateNewStampResponse { Result = CreateNewStampResult.StampAlreadyExists };
            var fields = arg.StampFields ?? new StampField[0];
            if (fields.GroupBy(f => f.PropDefId).Any(g => g.Count() > 1))
                return new CreateNewStampResponse { Result = CreateNewStampResult.FieldAlreadyExists };
            Define(fields);
            var now = DateTime.Now;
            var stamp = new TorviviaStamp
            {
                Id = Guid.NewGuid(),
                GroupId = arg.GroupId,
                CreatorId = me,
                EditorId = me,
                CreateDate = now,
                ChangeDate = now,
                Version = 1,
                State = ContentState.Ready,
                VisibilityStatus = VisibilityStatus.Normal,
                MagnetIds = arg.MagnetIds ?? new Guid[0],
                MagnetIdsIsWhiteList = arg.MagnetIdsIsWhiteList,
                UserIds = arg.UserIds ?? new Guid[0],
                UserIdsIsWhiteList = arg.UserIdsIsWhiteList,
                PasswordRequired = arg.PasswordRequired
            };
            _store.Stamps[stamp.Id] = Store.Init(stamp);
            _store.Names[stamp.Id] = name;
            _store.StampFields[stamp.Id] = fields;
            _store.Notify(me, arg.GroupId, stamp.Id, ItemMessageType.StampCreated);
            return new CreateNewStampResponse { Result = CreateNewStampResult.Successfully, Stamp = stamp, StampFields = fields };
        }

        /// <summary>
        /// Changes what is given; the rest stays.
        /// </summary>
        public UpdateStampResponse UpdateStamp(UpdateStampArg arg)
        {
            var me = Me;
            var stamp = StampOf(arg.StampId, me);
            if (stamp == null || _store.RoleOf(stamp.GroupId, me) < Role.Designer)
                return new UpdateStampResponse { Result = UpdateStampResult.NotAuthorized };
            if (arg.StampFields != null && arg.StampFields.GroupBy(f => f.PropDefId).Any(g => g.Count() > 1))
                return new UpdateStampResponse { Result = UpdateStampResult.FieldAlreadyExists };
            if (arg.StampFields != null) _store.StampFields[stamp.Id] = Define(arg.StampFields);
            if (arg.StampActions != null)
                _store.StampActions[stamp.Id] = arg.StampActions.Select(a =>
                {
                    if (a.StampActionId == Guid.Empty)
                        a.StampActionId = Guid.NewGuid();
                    return a;
                }).ToArray();
            if (arg.MagnetIds != null) stamp.MagnetIds = arg.MagnetIds;
            if (arg.MagnetIdsIsWhiteList != null) stamp.MagnetIdsIsWhiteList = arg.MagnetIdsIsWhiteList.Value;
            if (arg.UserIds != null) stamp.UserIds = arg.UserIds;
            if (arg.UserIdsIsWhiteList != null) stamp.UserIdsIsWhiteList = arg.UserIdsIsWhiteList.Value;
            if (arg.PasswordRequired != null) stamp.PasswordRequired = arg.PasswordRequired.Value;
            stamp.Version++;
            stamp.ChangeDate = DateTime.Now;
            stamp.EditorId = me;
            _store.Notify(me, stamp.GroupId, stamp.Id, ItemMessageType.StampChanged);
            return new UpdateStampResponse { Result = UpdateStampResult.Successfully };
        }

        public DeleteStampResponse DeleteStamp(DeleteStampArg arg)
        {
            var me = Me;
            var stamp = StampOf(arg.StampId, me);
            if (stamp == null || _store.RoleOf(stamp.GroupId, me) < Role.Designer)
                return new DeleteStampResponse { Result = DeleteStampResult.NotAuthorized };
            var stamped = _store.DocsOf(stamp.GroupId).Where(d => (d.Content.StampedInfos ?? new StampedInfo[0]).Any(s => s.StampId == stamp.Id)).ToList();
            if (stamped.Any(d => d.Content.ArchiveEndDate > DateTime.Now.Ticks))
                return new DeleteStampResponse { Result = DeleteStampResult.CannotDeleteStampWithArchivedContent };
            if (References(stamp.Id).Any())
                return new DeleteStampResponse { Result = DeleteStampResult.CannotDeleteStampWithReferences };
            _store.Stamps.Remove(stamp.Id);
            _store.StampFields.Remove(stamp.Id);
            _store.StampActions.Remove(stamp.Id);
            _store.VisualStampDefs.Remove(stamp.Id);
            _store.Notify(me, stamp.GroupId, Guid.Empty, ItemMessageType.StampDeleted, stamp.Id.ToString("N") + " " + _store.NameOf(stamp.Id));
            return new DeleteStampResponse { Result = DeleteStampResult.Successfully };
        }

        /// <summary>
        /// The magnets whose conditions ask for the stamp.
        /// </summary>
        private IEnumerable<Guid> References(Guid stampId)
        {
            return _store.Magnets.Keys.Where(id => _store.Conditions.TryGetValue(id, out var c) && Store.All(c).OfType<StampedCondition>().Any(s => s.StampId == stampId));
        }

        public StampContentsResponse StampContents(StampContentsArg arg)
        {
            var me = Me;
            var stamp = StampOf(arg.StampId, me);
            if (stamp == null)
                return new StampContentsResponse { Result = StampContentsResult.NotAuthorized };
            var input = new Store.StampInput { Texts = arg.TextFieldUserInput, Longs = arg.LongFieldUserInput, Dates = arg.DateTimeFieldUserInput, Selections = arg.SelectionFieldUserInput, Appearance = arg.VisualStampAppearance };
            var notStamped = new List<NotStamped>();
            foreach (var id in arg.ContentIds ?? new Guid[0])
            {
                var doc = Readable(id, me);
                if (doc == null || !_store.MayStamp(stamp, doc, me))
                    notStamped.Add(new NotStamped { ContentId = id, Reason = NotStampedReason.StampIsNotAuthorizedForContent });
                else if (Editable(id, me) == null || doc.Content.VisibilityStatus != VisibilityStatus.Normal)
                    notStamped.Add(new NotStamped { ContentId = id, Reason = NotStampedReason.ContentIsNotInStampableState });
                else
                {
                    var tasks = _store.Tasks(doc.Content.GroupId);
                    _store.Stamp(stamp, doc, me, input);
                    _store.Notify(me, doc.Content.GroupId, id, ItemMessageType.Stamped, stamp.Id.ToString());
                    _store.NotifyNewTasks(me, doc.Content.GroupId, tasks);
                }
            }
            var count = arg.ContentIds?.Length ?? 0;
            return new StampContentsResponse
            {
                Result = notStamped.Count == 0 ? StampContentsResult.Successfully : notStamped.Count < count ? StampContentsResult.PartialSuccessfully : StampContentsResult.ErrorStampingContents,
                NotStampedContentIds = notStamped.ToArray()
            };
        }

        public DeleteStampActionResponse DeleteStampAction(DeleteStampActionArg arg)
        {
            var me = Me;
            var pair = _store.StampActions.FirstOrDefault(p => p.Value.Any(a => a.StampActionId == arg.StampActionId));
            var stamp = pair.Value == null ? null : StampOf(pair.Key, me);
            if (stamp == null || _store.RoleOf(stamp.GroupId, me) < Role.Designer)
                return new DeleteStampActionResponse { Result = DeleteStampActionResult.ErrorDeletingStampAction };
            _store.StampActions[pair.Key] = pair.Value.Where(a => a.StampActionId != arg.StampActionId).ToArray();
            _store.Notify(me, stamp.GroupId, stamp.Id, ItemMessageType.StampChanged);
            return new DeleteStampActionResponse { Result = DeleteStampActionResult.Successfully };
        }

        /// <summary>
        /// Where the stamp is used: magnet conditions and saved searches asking for it, and how
        /// many contents carry it, archived or not.
        /// </summary>
        public GetStampReferencesResponse GetStampReferences(GetStampReferencesArg arg)
        {
            var stamp = StampOf(arg.StampId, Me);
            if (stamp == null)
                return new GetStampReferencesResponse { Result = GetStampReferencesResult.ErrorGettingStampReferences };
            var stamped = _store.DocsOf(stamp.GroupId).Where(d => (d.Content.StampedInfos ?? new StampedInfo[0]).Any(s => s.StampId == stamp.Id)).ToList();
            var archived = stamped.Count(d => d.Content.ArchiveEndDate > DateTime.Now.Ticks);
            return new GetStampReferencesResponse
            {
                Result = GetStampReferencesResult.Successfully,
                References = new StampReferences
                {
                    MagnetIds = References(stamp.Id).ToArray(),
                    SearchQueryReferences = _store.SearchQueries.Values.Where(q => _store.Conditions.TryGetValue(q.Id, out var c) && Store.All(c).OfType<StampedCondition>().Any(s => s.StampId == stamp.Id))
                        .Select(q => new SearchQueryReference { SearchQueryId = q.Id, SearchQueryName = q.Name, UserId = q.UserId }).ToArray(),
                    ArchivedContent = archived,
                    NonArchivedContent = stamped.Count - archived
                }
            };
        }

        public GetVisualStampDefsResponse GetVisualStampDefs(GetVisualStampDefsArg arg)
        {
            var me = Me;
            var stamps = (arg.StampIds ?? new Guid[0]).Select(id => StampOf(id, me)).ToList();
            if (stamps.Count == 0)
                return new GetVisualStampDefsResponse { Result = GetVisualStampDefsResult.InvalidArguments };
            if (stamps.Contains(null))
                return new GetVisualStampDefsResponse { Result = GetVisualStampDefsResult.NotAuthorized };
            if (stamps.Select(s => s.GroupId).Distinct().Count() > 1)
                return new GetVisualStampDefsResponse { Result = GetVisualStampDefsResult.MoreThanOneGroup };
            return new GetVisualStampDefsResponse
            {
                Result = GetVisualStampDefsResult.Successfully,
                VisualStampDefs = stamps.Where(s => _store.VisualStampDefs.ContainsKey(s.Id)).ToDictionary(s => s.Id, s => _store.VisualStampDefs[s.Id])
            };
        }

        public UpdateVisualStampDefResponse UpdateVisualStampDef(UpdateVisualStampDefArg arg)
        {
            var me = Me;
            var stamp = StampOf(arg.StampId, me);
            if (stamp == null)
                return new UpdateVisualStampDefResponse { Result = UpdateVisualStampDefResult.InvalidArguments };
            if (_store.RoleOf(stamp.GroupId, me) < Role.Designer)
                return new UpdateVisualStampDefResponse { Result = UpdateVisualStampDefResult.NotAuthorized };
            _store.VisualStampDefs.TryGetValue(stamp.Id, out var old);
            if (Equals(old, arg.VisualStampDef))
                return new UpdateVisualStampDefResponse { Result = UpdateVisualStampDefResult.NotNecessary };
            if (arg.VisualStampDef != null)
                _store.VisualStampDefs[stamp.Id] = arg.VisualStampDef;
            else
                _store.VisualStampDefs.Remove(stamp.Id);
            stamp.VisualStampDefExists = arg.VisualStampDef != null;
            _store.Notify(me, stamp.GroupId, stamp.Id, arg.VisualStampDef != null ? ItemMessageType.VisualStampDefChanged : ItemMessageType.VisualStampDefRemoved);
            return new UpdateVisualStampDefResponse { Result = UpdateVisualStampDefResult.Successfully };
        }

        /// <summary>
        /// The stamp's visual design drawn with the values stamping would set in place of its field
        /// macros, at the design's position.
        /// </summary>
        public GetStampImageResponse GetStampImage(GetStampImageArg arg)
        {
            var me = Me;
            var stamp = StampOf(arg.StampId, me);
            var doc = Readable(arg.ContentId, me);
            if (stamp == null || doc == null || !_store.MayStamp(stamp, doc, me) || !_store.VisualStampDefs.TryGetValue(stamp.Id, out var design))
                return new GetStampImageResponse { Result = GetStampImageResult.ErrorGettingStampImage, NotStampedContentIds = new[] { new NotStamped { ContentId = arg.ContentId, Reason = NotStampedReason.StampIsNotAuthorizedForContent } } };
            var input = new Store.StampInput { Texts = arg.TextFieldUserInput, Longs = arg.LongFieldUserInput, Dates = arg.DateTimeFieldUserInput, Selections = arg.SelectionFieldUserInput };
            var drawn = _store.FilledDesign(stamp, design, input);
            using (var image = new System.IO.MemoryStream())
            {
                drawn.Image.Save(image, System.Drawing.Imaging.ImageFormat.Png);
                return new GetStampImageResponse { Result = GetStampImageResult.Successfully, StampImage = image.ToArray(), X = drawn.X, Y = drawn.Y };
            }
        }
    }
}
