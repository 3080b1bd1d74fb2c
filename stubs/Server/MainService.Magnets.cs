// Stands in for the document-management server, which can't be had: folders and magnets, their
// conditions and attached contents, search and saved searches, and the click finder.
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
        /// A folder (no condition) or magnet (with one) under a parent magnet or at the top.
        /// </summary>
        public CreateNewMagnetResponse CreateNewMagnet(CreateNewMagnetArg arg)
        {
            var me = Me;
            if (string.IsNullOrWhiteSpace(arg.Name) || !_store.Groups.ContainsKey(arg.GroupId) ||
                arg.ParentMagnetId != Guid.Empty && (!_store.Magnets.TryGetValue(arg.ParentMagnetId, out var parent) || parent.GroupId != arg.GroupId))
                return new CreateNewMagnetResponse { Result = CreateNewMagnetResult.ErrorCreatingMagnet };
            if (!_store.CanEdit(arg.GroupId, me))
                return new CreateNewMagnetResponse { Result = CreateNewMagnetResult.NotAuthorized };
            var name = arg.Name.Trim();
            var existing = _store.MagnetsOf(arg.GroupId).FirstOrDefault(m => m.ParentMagnetId == arg.ParentMagnetId && string.Equals(_store.NameOf(m.Id), name, StringComparison.OrdinalIgnoreCase));
            if (existing != null && arg.ReturnExistsingIfMagWithSameNameExistsUnderParent)
                return new CreateNewMagnetResponse { Result = CreateNewMagnetResult.ReturnedExisting, Magnet = existing };
            var tasks = _store.Tasks(arg.GroupId);
            var magnet = _store.NewMagnet(arg.GroupId, arg.ParentMagnetId, name, arg.Rules, me);
            _store.Notify(me, arg.GroupId, magnet.Id, ItemMessageType.MagnetCreated);
            _store.NotifyNewTasks(me, arg.GroupId, tasks);
            return new CreateNewMagnetResponse { Result = CreateNewMagnetResult.Successfully, Magnet = magnet };
        }

        /// <summary>
        /// The sub-magnets of a parent, or all magnets of the group when no parent is given.
        /// </summary>
        public GetMagnetsResponse GetMagnets(GetMagnetsArg arg)
        {
            if (!_store.IsMember(arg.GroupId, Me))
                return new GetMagnetsResponse { Result = GetMagnetsResult.ErrorGettingMagnets };
            var parent = arg.ParentMagnetId ?? Guid.Empty;
            return new GetMagnetsResponse
            {
                Result = GetMagnetsResult.Successfully,
                Magnets = Array(_store.MagnetsOf(arg.GroupId).Where(m => parent == Guid.Empty || m.ParentMagnetId == parent))
            };
        }

        public GetMagnetsByIdsResponse GetMagnetsByIds(GetMagnetsByIdsArg arg)
        {
            var me = Me;
            return new GetMagnetsByIdsResponse
            {
                Result = GetMagnetsByIdsResult.Successfully,
                Magnets = Array((arg.MagnetIds ?? new Guid[0]).Select(id => _store.Magnets.TryGetValue(id, out var m) && _store.IsMember(m.GroupId, me) ? m : null).Where(m => m != null))
            };
        }

        /// <summary>
        /// The magnet and its parents up to the top.
        /// </summary>
        public GetMagnetWithParentsResponse GetMagnetWithParents(GetMagnetWithParentsArg arg)
        {
            if (!_store.Magnets.TryGetValue(arg.MagnetId, out var magnet))
                return new GetMagnetWithParentsResponse { Result = GetMagnetWithParentsResult.ErrorGettingMagnetWithParents };
            if (!_store.IsMember(magnet.GroupId, Me))
                return new GetMagnetWithParentsResponse { Result = GetMagnetWithParentsResult.NotAuthorized };
            var chain = new List<TorviviaMagnet>();
            for (var m = magnet; m != null; _store.Magnets.TryGetValue(m.ParentMagnetId, out m))
                chain.Add(m);
            return new GetMagnetWithParentsResponse { Result = GetMagnetWithParentsResult.Successfully, Magnets = chain.ToArray() };
        }

        public GetMagnetInfosResponse GetMagnetInfos(GetMagnetInfosArg arg)
        {
            if (!_store.IsMember(arg.GroupId, Me))
                return new GetMagnetInfosResponse { Result = GetMagnetInfosResult.NotAuthorized };
            return new GetMagnetInfosResponse
            {
                Result = GetMagnetInfosResult.Successfully,
                MagnetInfos = Array(_store.MagnetsOf(arg.GroupId).Select(m => (MagnetInfo)_store.Info(m.Id)))
            };
        }

        public GetMagnetContentAggregationsResponse GetMagnetContentAggregations(GetMagnetContentAggregationsArg arg)
        {
            var me = Me;
            if (!_store.Magnets.TryGetValue(arg.MagnetId, out var magnet) || !_store.IsMember(magnet.GroupId, me))
                return new GetMagnetContentAggregationsResponse { Result = GetMagnetContentAggregationsResult.ErrorGettingMagnetContentAggregations };
            return new GetMagnetContentAggregationsResponse
            {
                Result = GetMagnetContentAggregationsResult.Successfully,
                Aggregations = _store.Sums(MagnetContents(arg.MagnetId, arg.AffinityType, arg.IgnoreDynContWithDynChildAffinity, CheckedOutStateFilter.None, me), arg.PropDefIds)
            };
        }

        /// <summary>
        /// Deletes the magnet with its sub-magnets; the contents stay in the group.
        /// </summary>
        public DeleteMagnetResponse DeleteMagnet(DeleteMagnetArg arg)
        {
            var me = Me;
            if (!_store.Magnets.TryGetValue(arg.MagnetId, out var magnet) || !_store.CanEdit(magnet.GroupId, me))
                return new DeleteMagnetResponse { Result = DeleteMagnetResult.NotAuthorized };
            _store.Notify(me, magnet.GroupId, Guid.Empty, ItemMessageType.MagnetDeleted, magnet.Id.ToString("N") + " " + _store.NameOf(magnet.Id));
            _store.DeleteMagnet(magnet);
            return new DeleteMagnetResponse { Result = DeleteMagnetResult.Successfully };
        }

        /// <summary>
        /// Copies the magnet with its sub-magnets under another parent (of the same group); with
        /// CopyContentAssigns also the attached contents, with DeleteMagnet it is a move.
        /// </summary>
        public CopyMagnetResponse CopyMagnet(CopyMagnetArg arg)
        {
            var me = Me;
            if (!_store.Magnets.TryGetValue(arg.MagnetId, out var magnet) || !_store.CanEdit(magnet.GroupId, me) ||
                arg.DestParentId != Guid.Empty && (!_store.Magnets.TryGetValue(arg.DestParentId, out var dest) || dest.GroupId != magnet.GroupId))
                return new CopyMagnetResponse { Result = CopyMagnetResult.InvalidArgument };
            for (var p = arg.DestParentId; p != Guid.Empty; p = _store.Magnets[p].ParentMagnetId)
                if (p == magnet.Id)
                    return new CopyMagnetResponse { Result = CopyMagnetResult.CurrentlyNotPossible };
            var copy = _store.CopyMagnet(magnet, arg.DestParentId, string.IsNullOrWhiteSpace(arg.NewName) ? _store.NameOf(magnet.Id) : arg.NewName.Trim(),
                (arg.Options & CopyMagnetOptions.CopyContentAssigns) != 0, me);
            _store.Notify(me, magnet.GroupId, copy.Id, ItemMessageType.MagnetCreated);
            if ((arg.Options & CopyMagnetOptions.DeleteMagnet) != 0)
            {
                _store.Notify(me, magnet.GroupId, Guid.Empty, ItemMessageType.MagnetDeleted, magnet.Id.ToString("N") + " " + _store.NameOf(magnet.Id));
                _store.DeleteMagnet(magnet);
            }
            return new CopyMagnetResponse { Result = CopyMagnetResult.Successfully, NewMagnetId = copy.Id };
        }

        public SetContentMagnetAttachmentResponse SetContentMagnetAttachment(SetContentMagnetAttachmentArg arg)
        {
            var me = Me;
            if (!_store.Magnets.TryGetValue(arg.MagnetId, out var magnet))
                return new SetContentMagnetAttachmentResponse { Result = SetContentMagnetAttachmentResult.InvalidMagnetId };
            if (!_store.CanEdit(magnet.GroupId, me))
                return new SetContentMagnetAttachmentResponse { Result = SetContentMagnetAttachmentResult.NotAuthorized };
            var attached = _store.AttachedTo(magnet.Id);
            var ignored = new List<Guid>();
            var notNecessary = new List<Guid>();
            foreach (var id in arg.ContentIds ?? new Guid[0])
            {
                if (!_store.Docs.TryGetValue(id, out var doc) || doc.Content.GroupId != magnet.GroupId)
                    ignored.Add(id);
                else if (arg.DeAttach ? !attached.Remove(id) : !attached.Add(id))
                    notNecessary.Add(id);
                else
                    _store.Notify(me, magnet.GroupId, id, arg.DeAttach ? ItemMessageType.UnattachedContentFromMagnet : ItemMessageType.AttachedContentToMagnet, magnet.Id.ToString());
            }
            return new SetContentMagnetAttachmentResponse
            {
                Result = SetContentMagnetAttachmentResult.Successfully,
                IgnoredContentIds = ignored.ToArray(),
                NotNeccessaryIds = notNecessary.ToArray()
            };
        }

        /// <summary>
        /// The condition of a magnet or of a saved search.
        /// </summary>
        public GetConditionResponse GetCondition(GetConditionArg arg)
        {
            var id = arg.MagnetId != Guid.Empty ? arg.MagnetId : arg.SearchQueryId;
            var groupId = _store.Magnets.TryGetValue(id, out var magnet) ? magnet.GroupId : _store.SearchQueries.TryGetValue(id, out var query) ? query.GroupId : Guid.Empty;
            if (!_store.IsMember(groupId, Me))
                return new GetConditionResponse { Result = GetConditionResult.ErrorGettingCondition };
            _store.Conditions.TryGetValue(id, out var condition);
            return new GetConditionResponse { Result = GetConditionResult.Successfully, Condition = condition };
        }

        public UpdateConditionResponse UpdateCondition(UpdateConditionArg arg)
        {
            var me = Me;
            if (!_store.Magnets.TryGetValue(arg.MagnetId, out var magnet) || !_store.CanEdit(magnet.GroupId, me))
                return new UpdateConditionResponse { Result = UpdateConditionResult.ErrorUpdatingCondition };
            _store.SetCondition(magnet, arg.NewCondition);
            _store.Notify(me, magnet.GroupId, magnet.Id, ItemMessageType.MagnetConditionChanged);
            return new UpdateConditionResponse { Result = UpdateConditionResult.Successfully };
        }

        /// <summary>
        /// The magnets a content belongs to, and the contents linked with it.
        /// </summary>
        public GetReferencesResponse GetReferences(GetReferencesArg arg)
        {
            var doc = Readable(arg.ContentId, Me);
            if (doc == null)
                return new GetReferencesResponse { Result = GetReferencesResult.InvalidArgument };
            var magnets = _store.MagnetsOf(doc.Content.GroupId).Select(m => new MagnetAttachment
            {
                MagnetId = m.Id,
                ParentMagnetId = m.ParentMagnetId,
                Affinity = (_store.IsStatic(m.Id, doc.Content.Id) ? MagnetAffinity.Static : MagnetAffinity.None) | (_store.IsDynamic(m.Id, doc) ? MagnetAffinity.Dynamic : MagnetAffinity.None)
            }).ToDictionary(a => a.MagnetId);
            // The folders above an attaching folder come along, without an affinity of their own:
            // the client places each attachment in its tree under its parent.
            var shown = new HashSet<Guid>();
            foreach (var attaching in magnets.Values.Where(a => a.Affinity != MagnetAffinity.None).ToList())
                for (var id = attaching.MagnetId; magnets.ContainsKey(id) && shown.Add(id); id = magnets[id].ParentMagnetId) { }
            return new GetReferencesResponse
            {
                Result = GetReferencesResult.Successfully,
                AttachingMagnets = magnets.Values.Where(a => shown.Contains(a.MagnetId)).ToArray(),
                ContentReferences = doc.Assignments.ToArray()
            };
        }

        /// <summary>
        /// The click finder fields of a group (the fields it offers to narrow down contents by).
        /// </summary>
        public GetClickFinderFieldIdsResponse GetClickFinderFieldIds(GetClickFinderFieldIdsArg arg)
        {
            if (!_store.IsMember(arg.GroupId, Me))
                return new GetClickFinderFieldIdsResponse { Result = GetClickFinderFieldIdsResult.ErrorGettingClickFinderFieldIds };
            return new GetClickFinderFieldIdsResponse { Result = GetClickFinderFieldIdsResult.Successfully, PropDefIds = _store.ClickFinderFields(arg.GroupId).ToArray() };
        }

        public SetClickFinderFieldResponse SetClickFinderField(SetClickFinderFieldArg arg)
        {
            if (_store.RoleOf(arg.GroupId, Me) < Role.Designer)
                return new SetClickFinderFieldResponse { Result = SetClickFinderFieldResult.NotAuthorized };
            if (!_store.PropertyDefinitions.ContainsKey(arg.PropDefId) && PropertyDefinitionInfo.IsUseableForClickFinder(arg.PropDefId) != true)
                return new SetClickFinderFieldResponse { Result = SetClickFinderFieldResult.InvalidPropDefId };
            var fields = _store.ClickFinderFields(arg.GroupId);
            if (arg.UseFieldForClickFinders)
            {
                if (!fields.Contains(arg.PropDefId))
                    fields.Add(arg.PropDefId);
            }
            else
                fields.Remove(arg.PropDefId);
            // The click finder tree is rebuilt with the group's new fields at once.
            _store.Notify(Me, arg.GroupId, arg.PropDefId, arg.UseFieldForClickFinders ? ItemMessageType.ClickFinderFieldAdded : ItemMessageType.ClickFinderFieldDeleted);
            _store.Notify(Me, arg.GroupId, Guid.Empty, ItemMessageType.ClickFinderTreeRebuilded);
            return new SetClickFinderFieldResponse { Result = SetClickFinderFieldResult.Successfully };
        }

        /// <summary>
        /// Per click finder field, one condition for the field being filled and one for each value
        /// the group's contents have in it.
        /// </summary>
        public GetClickFinderConditionsResponse GetClickFinderConditions(GetClickFinderConditionsArg arg)
        {
            if (!_store.IsMember(arg.GroupId, Me))
                return new GetClickFinderConditionsResponse { Result = GetClickFinderConditionsResult.ErrorGettingClickFinderConditions };
            return new GetClickFinderConditionsResponse { Result = GetClickFinderConditionsResult.Successfully, Conditions = _store.ClickFinderConditions(arg.GroupId).ToArray() };
        }

        public GetClickFinderConditionsByIdResponse GetClickFinderConditionsById(GetClickFinderConditionsByIdArg arg)
        {
            if (!_store.IsMember(arg.GroupId, Me))
                return new GetClickFinderConditionsByIdResponse { Result = GetClickFinderConditionsByIdResult.ErrorGettingClickFinderCondition };
            var ids = new HashSet<Guid>(arg.ConditionIds ?? new Guid[0]);
            return new GetClickFinderConditionsByIdResponse
            {
                Result = GetClickFinderConditionsByIdResult.Successfully,
                Conditions = _store.ClickFinderConditions(arg.GroupId).Where(c => ids.Contains(c.Id)).ToArray()
            };
        }

        /// <summary>
        /// The child conditions that still find contents together with all parent conditions.
        /// </summary>
        public GetChildConditionsWithResultResponse GetChildConditionsWithResult(GetChildConditionsWithResultArg arg)
        {
            var me = Me;
            var parents = (arg.ParentConditions ?? new Guid[0]).Select(id => _store.Conditions.TryGetValue(id, out var c) ? c : null).ToList();
            if (parents.Contains(null))
                return new GetChildConditionsWithResultResponse { Result = GetChildConditionsWithResultResult.ErrorGetChildConditionsWithResult };
            var docs = _store.Docs.Values.Where(d => d.Content.VisibilityStatus == VisibilityStatus.Normal && _store.IsMember(d.Content.GroupId, me) && parents.All(p => _store.Matches(d, p))).ToList();
            return new GetChildConditionsWithResultResponse
            {
                Result = GetChildConditionsWithResultResult.Successfully,
                ChildConditions = (arg.ChildConditions ?? new Guid[0]).Where(id => _store.Conditions.TryGetValue(id, out var child) && docs.Any(d => _store.Matches(d, child))).ToArray()
            };
        }

        /// <summary>
        /// Searches the visible contents of the groups given (or of all the caller's groups); the
        /// whole result is kept for GetSearchResults and the like.
        /// </summary>
        public SearchContentResponse SearchContent(SearchContentArg arg)
        {
            var account = Caller;
            var me = account.User.Id;
            if (arg.SearchCondition == null)
                return new SearchContentResponse { Result = SearchContentResult.InvalidArguments };
            var groups = arg.GroupIds.HasItems() ? arg.GroupIds.Where(id => _store.IsMember(id, me)).ToList() : _store.GroupsOf(me).Select(g => g.Id).ToList();
            var found = _store.Sorted(_store.Docs.Values.Where(d => d.Content.VisibilityStatus == VisibilityStatus.Normal && groups.Contains(d.Content.GroupId) && _store.Matches(d, arg.SearchCondition)), arg.SortFieldId, arg.Descending)
                .Select(d => d.Content.Id).ToList();
            account.SearchResult = found;
            if (arg.GroupIds.HasItems() && groups.Count == 1)
                account.GroupSearchResults[groups[0]] = found;
            return new SearchContentResponse
            {
                Result = SearchContentResult.Successfully,
                TotalResults = found.Count,
                FoundContent = found.Take(arg.Count == 0 ? int.MaxValue : arg.Count).Select(id => _store.Docs[id].Content).ToArray()
            };
        }

        /// <summary>
        /// The caller's last search result, of one group (its own search when there was one) or (empty group) all.
        /// </summary>
        private IEnumerable<Store.Doc> SearchResult(Store.Account account, Guid groupId)
        {
            return (groupId != Guid.Empty && account.GroupSearchResults.TryGetValue(groupId, out var kept) ? kept : account.SearchResult).Where(id => _store.Docs.ContainsKey(id)).Select(id => _store.Docs[id])
                .Where(d => (groupId == Guid.Empty || d.Content.GroupId == groupId) && _store.IsMember(d.Content.GroupId, account.User.Id));
        }

        public GetSearchResultsResponse GetSearchResults(GetSearchResultsArg arg)
        {
            return new GetSearchResultsResponse
            {
                Result = GetSearchResultsResult.Successfully,
                FoundContent = SearchResult(Caller, arg.ForGroupId).Skip(Math.Max(0, arg.StartIndex)).Take(arg.Count == 0 ? int.MaxValue : arg.Count).Select(d => d.Content).ToArray()
            };
        }

        public GetSearchResultContentIdsResponse GetSearchResultContentIds(GetSearchResultContentIdsArg arg)
        {
            return new GetSearchResultContentIdsResponse
            {
                Result = GetSearchResultContentIdsResult.Successfully,
                ContentIds = SearchResult(Caller, arg.ForGroupId).Skip(Math.Max(0, arg.StartIndex)).Take(arg.Count <= 0 ? int.MaxValue : arg.Count).Select(d => d.Content.Id).ToArray()
            };
        }

        public GetSearchResultsAggregationsResponse GetSearchResultsAggregations(GetSearchResultsAggregationsArg arg)
        {
            return new GetSearchResultsAggregationsResponse
            {
                Result = GetSearchResultsAggregationsResult.Successfully,
                Aggregations = _store.Sums(SearchResult(Caller, arg.ForGroupId), arg.PropDefIds)
            };
        }

        /// <summary>
        /// The group's saved searches the caller may use: his own and those for all members.
        /// </summary>
        public GetSearchQueriesResponse GetSearchQueries(GetSearchQueriesArg arg)
        {
            var me = Me;
            if (!_store.IsMember(arg.GroupId, me))
                return new GetSearchQueriesResponse { Result = GetSearchQueriesResult.InvalidGroupId };
            return new GetSearchQueriesResponse
            {
                Result = GetSearchQueriesResult.Successfully,
                SearchQueries = Array(_store.SearchQueries.Values.Where(q => q.GroupId == arg.GroupId && (q.ForGroupMembers || q.UserId == me)))
            };
        }

        public CreateNewSearchQueryResponse CreateNewSearchQuery(CreateNewSearchQueryArg arg)
        {
            var me = Me;
            if (string.IsNullOrWhiteSpace(arg.Name))
                return new CreateNewSearchQueryResponse { Result = CreateNewSearchQueryResult.MissingName };
            if (arg.SearchCondition == null)
                return new CreateNewSearchQueryResponse { Result = CreateNewSearchQueryResult.InvalidCondition };
            if (!_store.IsMember(arg.GroupId, me) || arg.ForAllGroupMembers && _store.RoleOf(arg.GroupId, me) < Role.Designer)
                return new CreateNewSearchQueryResponse { Result = CreateNewSearchQueryResult.NotAuthorized };
            var query = new TorviviaSearchQuery { Id = Guid.NewGuid(), GroupId = arg.GroupId, Name = arg.Name.Trim(), UserId = me, ForGroupMembers = arg.ForAllGroupMembers };
            _store.SearchQueries[query.Id] = query;
            _store.Conditions[query.Id] = arg.SearchCondition;
            _store.Names[query.Id] = query.Name;
            _store.Notify(me, arg.GroupId, query.Id, ItemMessageType.SearchQueryCreated, query.Id.ToString());
            return new CreateNewSearchQueryResponse { Result = CreateNewSearchQueryResult.Successfully, SearchQuery = query };
        }

        public DeleteSearchQueryResponse DeleteSearchQuery(DeleteSearchQueryArg arg)
        {
            var me = Me;
            if (!_store.SearchQueries.TryGetValue(arg.SearchQueryId, out var query) || query.UserId != me && !_store.IsAdmin(query.GroupId, me))
                return new DeleteSearchQueryResponse { Result = DeleteSearchQueryResult.ErrorDeletingSearchQuery };
            _store.SearchQueries.Remove(query.Id);
            _store.Conditions.Remove(query.Id);
            _store.Notify(me, query.GroupId, query.Id, ItemMessageType.SearchQueryDeleted, query.Id.ToString());
            return new DeleteSearchQueryResponse { Result = DeleteSearchQueryResult.Successfully };
        }

        // The client never calls these.
        public GetMagnetContentCountResponse GetMagnetContentCount(GetMagnetContentCountArg arg) => throw Store.NotOffered();
        public GetConditionsWithResultResponse GetConditionsWithResult(GetConditionsWithResultArg arg) => throw Store.NotOffered();
        public SearchContentResponse SearchContentSimple(SearchContentSimpleArg arg) => throw Store.NotOffered();
    }
}
