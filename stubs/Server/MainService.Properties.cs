// Stands in for the document-management server, which can't be had: property definitions and
// groups, and the properties of contents.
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
        /// The fixed definitions and those of the caller's groups (or of the groups given) that
        /// pass the filter.
        /// </summary>
        public GetPropertyDefinitionsResponse GetPropertyDefinitions(GetPropertyDefinitionsArg arg)
        {
            var me = Me;
            var filter = arg.Filter ?? new GetPropertyDefinitionsFilter();
            var groups = filter.GroupIds.HasItems() ? new HashSet<Guid>(filter.GroupIds.Where(id => _store.IsMember(id, me))) : new HashSet<Guid>(_store.GroupsOf(me).Select(g => g.Id));
            return new GetPropertyDefinitionsResponse
            {
                Result = GetPropertyDefinitionsResult.Successfully,
                Definitions = Array(_store.PropertyDefinitions.Values.Where(d => (d.GroupId == Guid.Empty || groups.Contains(d.GroupId)) && _store.Passes(d, filter)))
            };
        }

        public GetPropertyDefinitionResponse GetPropertyDefinition(GetPropertyDefinitionArg arg)
        {
            if (!_store.PropertyDefinitions.TryGetValue(arg.PropDefId, out var definition) || definition.GroupId != Guid.Empty && !_store.IsMember(definition.GroupId, Me))
                return new GetPropertyDefinitionResponse { Result = GetPropertyDefinitionResult.ErrorGettingPropertyDefinition };
            return new GetPropertyDefinitionResponse { Result = GetPropertyDefinitionResult.Successfully, Definition = definition };
        }

        public AddPropertyDefinitionResponse AddPropertyDefinition(AddPropertyDefinitionArg arg)
        {
            var me = Me;
            var definition = arg.PropertyDefinition;
            var caption = Captions.OfRequest()?.Trim();
            if (definition == null || string.IsNullOrEmpty(caption))
                return new AddPropertyDefinitionResponse { Result = AddPropertyDefinitionResult.ErrorAddingPropertyDefinition };
            if (_store.RoleOf(definition.GroupId, me) < Role.Designer)
                return new AddPropertyDefinitionResponse { Result = AddPropertyDefinitionResult.NotAuthorized };
            if (_store.PropertyDefinitions.Values.Any(d => d.GroupId == definition.GroupId && string.Equals(d.Caption, caption, StringComparison.CurrentCultureIgnoreCase)))
                return new AddPropertyDefinitionResponse { Result = AddPropertyDefinitionResult.FieldAlreadyExists };
            definition.Id = Guid.NewGuid();
            definition.Caption = caption;
            definition.PropSourceType = PropertyDefinitionSourceType.UserDefined;
            // The client's new fields name no content type: a group's field is one of its contents.
            if (definition.ContentType == ContentType.None)
                definition.ContentType = ContentType.Content;
            if (definition is SelectionPropDef selection)
                NameNodes(selection.SelectionValueNodes);
            _store.PropertyDefinitions[definition.Id] = definition;
            _store.Notify(me, definition.GroupId, Guid.Empty, ItemMessageType.PropDefsChanged, definition.Id + "\u001F" + definition.Caption);
            return new AddPropertyDefinitionResponse { Result = AddPropertyDefinitionResult.Successfully, PropertyDefinition = definition };
        }

        /// <summary>
        /// New selection values get their ids.
        /// </summary>
        private static void NameNodes(SelectionValueNode[] nodes)
        {
            foreach (var node in nodes ?? new SelectionValueNode[0])
            {
                if (node.Id == Guid.Empty)
                    node.Id = Guid.NewGuid();
                NameNodes(node.Nodes);
            }
        }

        /// <summary>
        /// The type of a field stays; a selection value still used by a content stays too.
        /// </summary>
        public UpdatePropertyDefinitionResponse UpdatePropertyDefinition(UpdatePropertyDefinitionArg arg)
        {
            var me = Me;
            var definition = arg.PropertyDefinition;
            if (definition == null || !_store.PropertyDefinitions.TryGetValue(definition.Id, out var old) || old.PropSourceType == PropertyDefinitionSourceType.Default)
                return new UpdatePropertyDefinitionResponse { Result = UpdatePropertyDefinitionResult.InvalidArgument };
            if (_store.RoleOf(old.GroupId, me) < Role.Designer)
                return new UpdatePropertyDefinitionResponse { Result = UpdatePropertyDefinitionResult.NotAuthorized };
            if (definition.GetType() != old.GetType() || definition.PropType != old.PropType)
                return new UpdatePropertyDefinitionResponse { Result = UpdatePropertyDefinitionResult.TypeChangeNotAllowed };
            if (definition is SelectionPropDef selection)
            {
                NameNodes(selection.SelectionValueNodes);
                var kept = new HashSet<Guid>(Nodes(selection.SelectionValueNodes).Select(n => n.Id));
                var used = _store.Docs.Values.SelectMany(d => (d.Content.Properties ?? new TorviviaProperty[0]).OfType<SelectionProperty>().Where(p => p.PropertyDefId == definition.Id)).SelectMany(p => p.SelectedIds ?? new Guid[0]);
                if (used.Any(id => !kept.Contains(id)))
                    return new UpdatePropertyDefinitionResponse { Result = UpdatePropertyDefinitionResult.DeletionOfValueNotAllowed };
            }
            definition.GroupId = old.GroupId;
            definition.PropSourceType = old.PropSourceType;
            // Without a caption the field keeps its name.
            definition.Caption = Captions.OfRequest()?.Trim() ?? old.Caption;
            _store.PropertyDefinitions[definition.Id] = definition;
            _store.Notify(me, definition.GroupId, Guid.Empty, ItemMessageType.PropDefsChanged, definition.Id + "\u001F" + definition.Caption);
            return new UpdatePropertyDefinitionResponse { Result = UpdatePropertyDefinitionResult.Successfully, PropertyDefinition = definition };
        }

        private static IEnumerable<SelectionValueNode> Nodes(SelectionValueNode[] nodes) => (nodes ?? new SelectionValueNode[0]).SelectMany(n => new[] { n }.Concat(Nodes(n.Nodes)));

        public RemovePropertyDefinitionResponse RemovePropertyDefinition(RemovePropertyDefinitionArg arg)
        {
            var me = Me;
            if (!_store.PropertyDefinitions.TryGetValue(arg.PropDefId, out var definition) || definition.PropSourceType == PropertyDefinitionSourceType.Default)
                return new RemovePropertyDefinitionResponse { Result = RemovePropertyDefinitionResult.InvalidArgument };
            if (_store.RoleOf(definition.GroupId, me) < Role.Designer)
                return new RemovePropertyDefinitionResponse { Result = RemovePropertyDefinitionResult.NotAuthorized };
            var references = References(definition, definition.GroupId);
            if (references.ArchivedContent > 0)
                return new RemovePropertyDefinitionResponse { Result = RemovePropertyDefinitionResult.CannotRemovePropertyDefinitionWithArchivedContent };
            if (references.MagnetIds.Length > 0 || references.SearchQueryReferences.Length > 0 || references.StampReferences.Count > 0)
                return new RemovePropertyDefinitionResponse { Result = RemovePropertyDefinitionResult.CannotRemovePropertyDefinitionWithReferences };
            _store.PropertyDefinitions.Remove(definition.Id);
            foreach (var doc in _store.DocsOf(definition.GroupId).Where(d => (d.Content.Properties ?? new TorviviaProperty[0]).Any(p => p.PropertyDefId == definition.Id)))
                doc.Content.Properties = doc.Content.Properties.Where(p => p.PropertyDefId != definition.Id).ToArray();
            _store.Notify(me, definition.GroupId, Guid.Empty, ItemMessageType.PropDefRemoved, definition.Id + "\u001F" + definition.Caption);
            return new RemovePropertyDefinitionResponse { Result = RemovePropertyDefinitionResult.Successfully };
        }

        /// <summary>
        /// Where a field is used in a group: magnets and saved searches asking for it, stamps
        /// setting it, the group's archive time counting from it, contents having it (archived or
        /// not).
        /// </summary>
        private PropertyDefinitionReferences References(PropertyDefinition definition, Guid groupId)
        {
            bool Uses(Condition c) => Store.All(c).OfType<MultiFieldCondition>().Any(m => (m.FieldIds ?? new SearchFieldId[0]).Any(f => f.FieldId == definition.Id));
            var having = _store.DocsOf(groupId).Where(d => _store.FieldValue(d, definition.Id) != null).ToList();
            var archived = having.Count(d => d.Content.ArchiveEndDate > DateTime.Now.Ticks);
            return new PropertyDefinitionReferences
            {
                FieldIds = new[] { definition.Id },
                MagnetIds = _store.MagnetsOf(groupId).Where(m => _store.Conditions.TryGetValue(m.Id, out var c) && Uses(c)).Select(m => m.Id).ToArray(),
                SearchQueryReferences = _store.SearchQueries.Values.Where(q => q.GroupId == groupId && _store.Conditions.TryGetValue(q.Id, out var c) && Uses(c))
                    .Select(q => new SearchQueryReference { SearchQueryId = q.Id, SearchQueryName = q.Name, UserId = q.UserId }).ToArray(),
                StampReferences = _store.StampFields.Where(p => _store.Stamps.TryGetValue(p.Key, out var s) && s.GroupId == groupId && p.Value.Any(f => f.PropDefId == definition.Id))
                    .ToDictionary(p => p.Key, p => StampToFieldReferenceType.StampField),
                ArchiveSettingsOfGroup = _store.Groups.TryGetValue(groupId, out var group) && group.ArchiveSettings.DateSettings?.FieldRefId == definition.Id,
                ArchivedContent = archived,
                NonArchivedContent = having.Count - archived
            };
        }

        public GetPropertyDefinitionReferencesResponse GetPropertyDefinitionReferences(GetPropertyDefinitionReferencesArg arg)
        {
            var me = Me;
            if (!_store.PropertyDefinitions.TryGetValue(arg.PropDefId, out var definition))
                return new GetPropertyDefinitionReferencesResponse { Result = GetPropertyDefinitionReferencesResult.ErrorGettingPropertyDefinitionReferences };
            // A group's own field is used in that group; a fixed field in each group asked for
            // (or all the caller's groups).
            var groups = definition.GroupId != Guid.Empty ? new[] { definition.GroupId } : arg.GroupId != Guid.Empty ? new[] { arg.GroupId } : _store.GroupsOf(me).Select(g => g.Id).ToArray();
            return new GetPropertyDefinitionReferencesResponse
            {
                Result = GetPropertyDefinitionReferencesResult.Successfully,
                Referenceses = groups.Where(id => _store.IsMember(id, me)).ToDictionary(id => id, id => References(definition, id))
            };
        }

        public GetPropertyGroupsResponse GetPropertyGroups(GetPropertyGroupsArg arg)
        {
            var me = Me;
            var groups = new HashSet<Guid>((arg.GroupIds ?? new Guid[0]).Where(id => _store.IsMember(id, me)));
            return new GetPropertyGroupsResponse { Result = GetPropertyGroupsResult.Successfully, PropertyGroups = Array(_store.PropertyGroups.Values.Where(g => groups.Contains(g.GroupId))) };
        }

        public AddPropertyGroupResponse AddPropertyGroup(AddPropertyGroupArg arg)
        {
            var me = Me;
            if (_store.RoleOf(arg.GroupId, me) < Role.Designer)
                return new AddPropertyGroupResponse { Result = AddPropertyGroupResult.NotAuthorized };
            if (string.IsNullOrWhiteSpace(arg.Caption))
                return new AddPropertyGroupResponse { Result = AddPropertyGroupResult.InvalidName };
            if (_store.PropertyGroups.Values.Any(g => g.GroupId == arg.GroupId && string.Equals(g.Caption, arg.Caption.Trim(), StringComparison.CurrentCultureIgnoreCase)))
                return new AddPropertyGroupResponse { Result = AddPropertyGroupResult.GroupWithSameNameAlreadyExists };
            var propGroup = new PropertyGroup(arg.GroupId) { Id = Guid.NewGuid(), Caption = arg.Caption.Trim(), Open = arg.Open };
            _store.PropertyGroups[propGroup.Id] = propGroup;
            _store.Notify(me, arg.GroupId, Guid.Empty, ItemMessageType.PropGroupsChanged);
            return new AddPropertyGroupResponse { Result = AddPropertyGroupResult.Successfully, PropertyGroup = propGroup };
        }

        public UpdatePropertyGroupResponse UpdatePropertyGroup(UpdatePropertyGroupArg arg)
        {
            var me = Me;
            if (!_store.PropertyGroups.TryGetValue(arg.Id, out var propGroup) || _store.RoleOf(propGroup.GroupId, me) < Role.Designer)
                return new UpdatePropertyGroupResponse { Result = UpdatePropertyGroupResult.NotAuthorized };
            var caption = arg.Caption?.Trim();
            if (caption != null && caption.Length == 0)
                return new UpdatePropertyGroupResponse { Result = UpdatePropertyGroupResult.InvalidName };
            if (caption != null && _store.PropertyGroups.Values.Any(g => g != propGroup && g.GroupId == propGroup.GroupId && string.Equals(g.Caption, caption, StringComparison.CurrentCultureIgnoreCase)))
                return new UpdatePropertyGroupResponse { Result = UpdatePropertyGroupResult.GroupWithSameNameAlreadyExists };
            if ((caption == null || caption == propGroup.Caption) && (arg.Open == null || arg.Open == propGroup.Open))
                return new UpdatePropertyGroupResponse { Result = UpdatePropertyGroupResult.NotNecessary };
            propGroup.Caption = caption ?? propGroup.Caption;
            propGroup.Open = arg.Open ?? propGroup.Open;
            _store.Notify(me, propGroup.GroupId, Guid.Empty, ItemMessageType.PropGroupsChanged);
            return new UpdatePropertyGroupResponse { Result = UpdatePropertyGroupResult.Successfully };
        }

        /// <summary>
        /// Its fields stay, without property group.
        /// </summary>
        public RemovePropertyGroupResponse RemovePropertyGroup(RemovePropertyGroupArg arg)
        {
            var me = Me;
            if (!_store.PropertyGroups.TryGetValue(arg.PropGroupId, out var propGroup) || _store.RoleOf(propGroup.GroupId, me) < Role.Designer)
                return new RemovePropertyGroupResponse { Result = RemovePropertyGroupResult.ErrorRemovingPropertyGroup };
            _store.PropertyGroups.Remove(propGroup.Id);
            foreach (var definition in _store.PropertyDefinitions.Values.Where(d => d.PropGroupId == propGroup.Id))
                definition.PropGroupId = Guid.Empty;
            _store.Notify(me, propGroup.GroupId, Guid.Empty, ItemMessageType.PropGroupsChanged);
            return new RemovePropertyGroupResponse { Result = RemovePropertyGroupResult.Successfully };
        }

        public MovePropDefsToPropGroupResponse MovePropDefsToPropGroup(MovePropDefsToPropGroupArg arg)
        {
            var me = Me;
            if (_store.RoleOf(arg.GroupId, me) < Role.Designer)
                return new MovePropDefsToPropGroupResponse { Result = MovePropDefsToPropGroupResult.NotAuthorized };
            var definitions = (arg.PropDefIds ?? new Guid[0]).Select(id => _store.PropertyDefinitions.TryGetValue(id, out var d) && d.GroupId == arg.GroupId ? d : null).ToList();
            if (definitions.Contains(null) || arg.PropGroupId != Guid.Empty && (!_store.PropertyGroups.TryGetValue(arg.PropGroupId, out var target) || target.GroupId != arg.GroupId))
                return new MovePropDefsToPropGroupResponse { Result = MovePropDefsToPropGroupResult.InvalidArgument };
            foreach (var definition in definitions)
                definition.PropGroupId = arg.PropGroupId;
            _store.Notify(me, arg.GroupId, Guid.Empty, ItemMessageType.PropGroupsChanged);
            return new MovePropDefsToPropGroupResponse { Result = MovePropDefsToPropGroupResult.Successfully };
        }

        /// <summary>
        /// Input support from earlier input (Cache) works in the stand-in; from an SQL database it
        /// does not.
        /// </summary>
        public UpdateInputSupportSettingsResponse UpdateInputSupportSettings(UpdateInputSupportSettingsArg arg)
        {
            var me = Me;
            if (!_store.PropertyGroups.TryGetValue(arg.PropGroupId, out var propGroup) || _store.RoleOf(propGroup.GroupId, me) < Role.Designer)
                return new UpdateInputSupportSettingsResponse { Result = UpdateInputSupportSettingsResult.NotAuthorized };
            if (arg.InputSupportType == InputSupportType.SQL)
                return new UpdateInputSupportSettingsResponse { Result = UpdateInputSupportSettingsResult.NotSupported };
            var settings = arg.PropDefSettings ?? new Dictionary<Guid, PropDefInputSupportSetting>();
            if (settings.Keys.Any(id => !_store.PropertyDefinitions.TryGetValue(id, out var d) || d.PropGroupId != propGroup.Id))
                return new UpdateInputSupportSettingsResponse { Result = UpdateInputSupportSettingsResult.InvalidPropDefId };
            if (arg.InputSupportType != InputSupportType.None && !settings.Values.Any(s => s.IsKeyField))
                return new UpdateInputSupportSettingsResponse { Result = UpdateInputSupportSettingsResult.MissingKeyProperty };
            propGroup.InputSupportType = arg.InputSupportType;
            foreach (var pair in settings)
                _store.PropertyDefinitions[pair.Key].IsKeyProp = pair.Value.IsKeyField;
            _store.Notify(me, propGroup.GroupId, Guid.Empty, ItemMessageType.PropGroupsChanged);
            return new UpdateInputSupportSettingsResponse { Result = UpdateInputSupportSettingsResult.Successfully };
        }

        public GetInputSetsResponse GetInputSets(GetInputSetsArg arg)
        {
            return new GetInputSetsResponse { Result = GetInputSetsResult.Successfully, InputSets = _store.InputSets(arg.InputSet, Me).ToArray() };
        }

        /// <summary>
        /// The texts the group's contents have in these fields, those containing the search term.
        /// </summary>
        public GetTextPropertyValuesResponse GetTextPropertyValues(GetTextPropertyValuesArg arg)
        {
            if (!_store.IsMember(arg.GroupId, Me))
                return new GetTextPropertyValuesResponse { Result = GetTextPropertyValuesResult.ErrorGettingTextPropertyValues };
            var docs = _store.DocsOf(arg.GroupId).Where(d => d.Content.VisibilityStatus == VisibilityStatus.Normal).ToList();
            return new GetTextPropertyValuesResponse
            {
                Result = GetTextPropertyValuesResult.Successfully,
                TextValues = (arg.PropIds ?? new Guid[0]).Distinct().ToDictionary(id => id, id => docs.Select(d => _store.FieldValue(d, id)).OfType<string>()
                    .Where(v => string.IsNullOrEmpty(arg.SearchTerm) || v.IndexOf(arg.SearchTerm, StringComparison.CurrentCultureIgnoreCase) >= 0)
                    .Distinct(StringComparer.CurrentCultureIgnoreCase).OrderBy(v => v, StringComparer.CurrentCultureIgnoreCase).ToArray())
            };
        }

        public SaveFieldImportDefinitionsResponse SaveFieldImportDefinitions(SaveFieldImportDefinitionsArg arg)
        {
            var me = Me;
            if (_store.RoleOf(arg.GroupId, me) < Role.Designer)
                return new SaveFieldImportDefinitionsResponse { Result = SaveFieldImportDefinitionsResult.NotAuthorized };
            if (!_store.PropertyDefinitions.TryGetValue(arg.PropDefId, out var definition) || definition.GroupId != arg.GroupId)
                return new SaveFieldImportDefinitionsResponse { Result = SaveFieldImportDefinitionsResult.InvalidField };
            var imports = arg.FieldImportDefinitions ?? new FieldImportDefinition[0];
            if (imports.Any(i => string.IsNullOrWhiteSpace(i.Extension)))
                return new SaveFieldImportDefinitionsResponse { Result = SaveFieldImportDefinitionsResult.InvalidExtension };
            definition.FieldImportDefinitions = imports;
            return new SaveFieldImportDefinitionsResponse { Result = SaveFieldImportDefinitionsResult.Successfully };
        }

        public GetContentPropertiesResponse GetContentProperties(GetContentPropertiesArg arg)
        {
            var doc = Readable(arg.ContentId, Me);
            if (doc == null)
                return new GetContentPropertiesResponse { Result = GetContentPropertiesResult.ErrorGettingContentProperties };
            return new GetContentPropertiesResponse { Result = GetContentPropertiesResult.Successfully, Properties = doc.Content.Properties ?? new TorviviaProperty[0], Version = doc.Content.Version };
        }

        /// <summary>
        /// The content's properties become those given.
        /// </summary>
        public UpdateContentPropertiesResponse UpdateContentProperties(UpdateContentPropertiesArg arg)
        {
            var me = Me;
            var doc = Readable(arg.ContentId, me);
            if (doc == null || !_store.CanEdit(doc.Content.GroupId, me))
                return new UpdateContentPropertiesResponse { Result = UpdateContentPropertiesResult.NotAuthorized };
            if (Editable(arg.ContentId, me) == null)
                return new UpdateContentPropertiesResponse { Result = UpdateContentPropertiesResult.ContentIsCurrentlyNotEditable };
            var properties = arg.Properties ?? new TorviviaProperty[0];
            if (properties.Any(p => !_store.PropertyDefinitions.TryGetValue(p.PropertyDefId, out var d) || d.GroupId != doc.Content.GroupId))
                return new UpdateContentPropertiesResponse { Result = UpdateContentPropertiesResult.InvalidArgument };
            if (properties.Any(p => _store.PropertyDefinitions[p.PropertyDefId].ReadOnly))
                return new UpdateContentPropertiesResponse { Result = UpdateContentPropertiesResult.NotAllowed };
            _store.Changed(doc, me);
            doc.Content.Properties = properties;
            _store.Notify(me, doc.Content.GroupId, doc.Content.Id, ItemMessageType.AdditionalPropertiesChanged);
            return new UpdateContentPropertiesResponse { Result = UpdateContentPropertiesResult.Successfully };
        }

        /// <summary>
        /// Sets (or with no value removes) the property of the field at its position.
        /// </summary>
        private int UpdateProperty(Guid contentId, Guid propDefId, double position, TorviviaProperty value, Guid me)
        {
            var doc = Readable(contentId, me);
            if (doc == null || !_store.CanEdit(doc.Content.GroupId, me)) return 1;
            if (Editable(contentId, me) == null) return 2;
            if (!_store.PropertyDefinitions.TryGetValue(propDefId, out var definition) || definition.GroupId != doc.Content.GroupId) return 3;
            if (definition.ReadOnly) return 4;
            _store.Changed(doc, me);
            var properties = (doc.Content.Properties ?? new TorviviaProperty[0]).Where(p => !(p.PropertyDefId == propDefId && p.Position == position)).ToList();
            if (value != null)
            {
                value.PropertyDefId = propDefId;
                value.Position = position;
                properties.Add(value);
            }
            doc.Content.Properties = properties.ToArray();
            _store.Notify(me, doc.Content.GroupId, doc.Content.Id, ItemMessageType.AdditionalPropertiesChanged);
            return 0;
        }

        private static readonly UpdateSingleLineTextPropertyResult[] TextResults = { UpdateSingleLineTextPropertyResult.Successfully, UpdateSingleLineTextPropertyResult.NotAuthorized, UpdateSingleLineTextPropertyResult.ContentIsCurrentlyNotEditable, UpdateSingleLineTextPropertyResult.PropertyDoesNotExist, UpdateSingleLineTextPropertyResult.NotAllowed };
        private static readonly UpdateDateTimePropertyResult[] DateResults = { UpdateDateTimePropertyResult.Successfully, UpdateDateTimePropertyResult.NotAuthorized, UpdateDateTimePropertyResult.ContentIsCurrentlyNotEditable, UpdateDateTimePropertyResult.PropertyDoesNotExist, UpdateDateTimePropertyResult.NotAllowed };
        private static readonly UpdateLongPropertyResult[] LongResults = { UpdateLongPropertyResult.Successfully, UpdateLongPropertyResult.NotAuthorized, UpdateLongPropertyResult.ContentIsCurrentlyNotEditable, UpdateLongPropertyResult.PropertyDoesNotExist, UpdateLongPropertyResult.NotAllowed };
        private static readonly UpdateSelectionPropertyResult[] SelectionResults = { UpdateSelectionPropertyResult.Successfully, UpdateSelectionPropertyResult.NotAuthorized, UpdateSelectionPropertyResult.ContentIsCurrentlyNotEditable, UpdateSelectionPropertyResult.PropertyDoesNotExist, UpdateSelectionPropertyResult.NotAllowed };

        public UpdateSingleLineTextPropertyResponse UpdateSingleLineTextProperty(UpdateSingleLineTextPropertyArg arg)
        {
            var value = string.IsNullOrEmpty(arg.NewValue) ? null : new SingleLineTextProperty { Value = arg.NewValue };
            return new UpdateSingleLineTextPropertyResponse { Result = TextResults[UpdateProperty(arg.ContentId, arg.PropDefId, arg.Position, value, Me)] };
        }

        public UpdateDateTimePropertyResponse UpdateDateTimeProperty(UpdateDateTimePropertyArg arg)
        {
            var value = arg.NewValue == default(DateTime) ? null : new DateTimeProperty { Value = arg.NewValue };
            return new UpdateDateTimePropertyResponse { Result = DateResults[UpdateProperty(arg.ContentId, arg.PropDefId, arg.Position, value, Me)] };
        }

        public UpdateLongPropertyResponse UpdateLongProperty(UpdateLongPropertyArg arg)
        {
            var value = arg.NewValue == null ? null : new LongProperty { Value = arg.NewValue };
            return new UpdateLongPropertyResponse { Result = LongResults[UpdateProperty(arg.ContentId, arg.PropDefId, arg.Position, value, Me)] };
        }

        /// <summary>
        /// Only values the selection field defines may be chosen.
        /// </summary>
        public UpdateSelectionPropertyResponse UpdateSelectionProperty(UpdateSelectionPropertyArg arg)
        {
            var me = Me;
            var ids = arg.NewSelectedIds ?? new Guid[0];
            if (_store.PropertyDefinitions.TryGetValue(arg.PropDefId, out var definition) && definition is SelectionPropDef selection &&
                selection.SelectionDefType == SelectionDefinitionType.SelectionDefinition && ids.Except(Nodes(selection.SelectionValueNodes).Select(n => n.Id)).Any())
                return new UpdateSelectionPropertyResponse { Result = UpdateSelectionPropertyResult.InvalidSelection };
            var value = ids.Length == 0 ? null : new SelectionProperty { SelectedIds = ids };
            return new UpdateSelectionPropertyResponse { Result = SelectionResults[UpdateProperty(arg.ContentId, arg.PropDefId, arg.Position, value, me)] };
        }

        // The client never calls this one.
        public GetSelectionValueNodeResponse GetSelectionValueNode(GetSelectionValueNodeArg arg) => throw Store.NotOffered();
    }
}
