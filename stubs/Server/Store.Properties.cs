// Stands in for the document-management server, which can't be had: property definitions (the
// fixed fields every content has and those the groups define) and property groups.
using System;
using System.Collections.Generic;
using System.Linq;
using GarleVia;
using Torvivia.WindowsClient.TorviviaServiceReference;

namespace Torvivia.ServerStandIn
{
    internal sealed partial class Store
    {
        internal readonly Dictionary<Guid, PropertyDefinition> PropertyDefinitions = new Dictionary<Guid, PropertyDefinition>();
        internal readonly Dictionary<Guid, PropertyGroup> PropertyGroups = new Dictionary<Guid, PropertyGroup>();

        /// <summary>
        /// The fixed fields of every content, as definitions of no group.
        /// </summary>
        private void AddDefaultDefinitions()
        {
            foreach (var info in new[] { PropertyDefinitionInfo.Name, PropertyDefinitionInfo.NameWithoutExt, PropertyDefinitionInfo.Group, PropertyDefinitionInfo.Ext,
                         PropertyDefinitionInfo.OriginalFilename, PropertyDefinitionInfo.OriginalFileDirectory, PropertyDefinitionInfo.Author, PropertyDefinitionInfo.Editor, PropertyDefinitionInfo.CheckedOutBy })
                AddDefault(new SingleLineTextPropDef { PropType = PropertyDefinitionType.SingleLineTextPropDef }, info);
            AddDefault(new MultiLineTextPropDef { PropType = PropertyDefinitionType.MultiLineTextPropDef, NotSortable = true }, PropertyDefinitionInfo.Fulltext);
            foreach (var info in new[] { PropertyDefinitionInfo.DocumentNo, PropertyDefinitionInfo.FileVersion })
                AddDefault(new LongPropDef { PropType = PropertyDefinitionType.LongPropDef }, info);
            foreach (var info in new[] { PropertyDefinitionInfo.CreateDate, PropertyDefinitionInfo.ChangeDate, PropertyDefinitionInfo.FileCreatedAt, PropertyDefinitionInfo.FileEditedAt, PropertyDefinitionInfo.ArchiveEndDate })
                AddDefault(new DateTimePropDef { PropType = PropertyDefinitionType.DateTimePropDef }, info);
        }

        private void AddDefault(PropertyDefinition definition, PropertyDefinitionInfo info)
        {
            definition.Id = info.Id;
            definition.PropGroupId = info.PropGroup.Id;
            definition.PropSourceType = PropertyDefinitionSourceType.Default;
            definition.ContentType = ContentType.Content;
            definition.ReadOnly = info != PropertyDefinitionInfo.Name;
            definition.NotStampable = info != PropertyDefinitionInfo.Name;
            PropertyDefinitions[definition.Id] = definition;
        }

        private static readonly Dictionary<PropertyDefinitionType, PropDefType> TypeFlags = new Dictionary<PropertyDefinitionType, PropDefType>
        {
            { PropertyDefinitionType.SingleLineTextPropDef, PropDefType.SingleLineText },
            { PropertyDefinitionType.MultiLineTextPropDef, PropDefType.MultiLineText },
            { PropertyDefinitionType.DateTimePropDef, PropDefType.DateTime },
            { PropertyDefinitionType.SelectionPropDef, PropDefType.Selection },
            { PropertyDefinitionType.LongPropDef, PropDefType.Long }
        };

        internal bool Passes(PropertyDefinition d, GetPropertyDefinitionsFilter filter)
        {
            return (filter.ContentTypeFilter == ContentType.None || (d.ContentType & filter.ContentTypeFilter) != 0) &&
                   (filter.SourceFilter == PropDefSourceType.None || ((PropDefSourceType)(1 << (int)d.PropSourceType) & filter.SourceFilter) != 0) &&
                   (filter.TypeFilter == PropDefType.None || TypeFlags.TryGetValue(d.PropType, out var type) && (type & filter.TypeFilter) != 0) &&
                   (filter.ReadOnlyFilter == null || filter.ReadOnlyFilter == d.ReadOnly) &&
                   (filter.SearchableFilter == null || filter.SearchableFilter == !d.NotSearchable) &&
                   (filter.SortableFilter == null || filter.SortableFilter == !d.NotSortable) &&
                   (filter.StampableFilter == null || filter.StampableFilter == !d.NotStampable) &&
                   (filter.ReferencableFromStampActionsAndVisualStampRowsFilter == null || filter.ReferencableFromStampActionsAndVisualStampRowsFilter == !d.NotReferencableFromStampActionsAndVisualStampRows);
        }

        /// <summary>
        /// The property groups holding the definition with Cache input support: their other
        /// fields' values, per content whose key value equals the one given.
        /// </summary>
        internal IEnumerable<InputSet[]> InputSets(InputSet key, Guid userId)
        {
            if (key == null || !PropertyDefinitions.TryGetValue(key.PropDefId, out var definition) ||
                !PropertyGroups.TryGetValue(definition.PropGroupId, out var propGroup) || propGroup.InputSupportType != InputSupportType.Cache)
                return Enumerable.Empty<InputSet[]>();
            var fields = new HashSet<Guid>(PropertyDefinitions.Values.Where(d => d.PropGroupId == propGroup.Id).Select(d => d.Id));
            return Docs.Values.Where(d => d.Content.GroupId == propGroup.GroupId && IsMember(d.Content.GroupId, userId) && InputSet(d, key.PropDefId)?.HasSameValue(key) == true)
                .Select(d => fields.Select(f => InputSet(d, f)).Where(s => s != null).ToArray());
        }

        private InputSet InputSet(Doc doc, Guid fieldId)
        {
            switch (FieldValue(doc, fieldId))
            {
                case string text: return new InputSet(fieldId, text);
                case long number: return new InputSet(fieldId, number);
                case DateTime date: return new InputSet(fieldId, date);
                case Guid[] ids: return new InputSet(fieldId, ids);
                default: return null;
            }
        }
    }
}
