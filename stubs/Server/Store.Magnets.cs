// Stands in for the document-management server, which can't be had: folders and magnets, the
// contents attached to them and those their conditions find, and the evaluation of conditions.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using GarleVia;
using Torvivia.WindowsClient.TorviviaServiceReference;

namespace Torvivia.ServerStandIn
{
    internal sealed partial class Store
    {
        internal readonly Dictionary<Guid, TorviviaMagnet> Magnets = new Dictionary<Guid, TorviviaMagnet>();
        /// <summary>The condition of a magnet or search query; a folder has none.</summary>
        internal readonly Dictionary<Guid, Condition> Conditions = new Dictionary<Guid, Condition>();
        /// <summary>The contents attached to each magnet by hand (static affinity).</summary>
        internal readonly Dictionary<Guid, HashSet<Guid>> Attached = new Dictionary<Guid, HashSet<Guid>>();

        internal readonly Dictionary<Guid, TorviviaSearchQuery> SearchQueries = new Dictionary<Guid, TorviviaSearchQuery>();
        private readonly Dictionary<Guid, List<Guid>> _clickFinderFields = new Dictionary<Guid, List<Guid>>();

        internal TorviviaMagnet NewMagnet(Guid groupId, Guid parentId, string name, Condition condition, Guid userId)
        {
            var now = DateTime.Now;
            var magnet = new TorviviaMagnet
            {
                Id = Guid.NewGuid(),
                GroupId = groupId,
                ParentMagnetId = parentId,
                CreatorId = userId,
                EditorId = userId,
                CreateDate = now,
                ChangeDate = now,
                Version = 1,
                State = ContentState.Ready,
                VisibilityStatus = VisibilityStatus.Normal
            };
            Magnets[magnet.Id] = Init(magnet);
            Names[magnet.Id] = name;
            SetCondition(magnet, condition);
            UpdateHasChilds(parentId);
            return magnet;
        }

        internal void SetCondition(TorviviaMagnet magnet, Condition condition)
        {
            if (condition != null)
                Conditions[magnet.Id] = condition;
            else
                Conditions.Remove(magnet.Id);
            magnet.HasCondition = condition != null;
        }

        internal void DeleteMagnet(TorviviaMagnet magnet)
        {
            foreach (var child in ChildrenOf(magnet.Id).ToList())
                DeleteMagnet(child);
            Magnets.Remove(magnet.Id);
            Conditions.Remove(magnet.Id);
            Attached.Remove(magnet.Id);
            UpdateHasChilds(magnet.ParentMagnetId);
        }

        internal TorviviaMagnet CopyMagnet(TorviviaMagnet magnet, Guid parentId, string name, bool withContents, Guid userId)
        {
            var copy = NewMagnet(magnet.GroupId, parentId, name, Conditions.TryGetValue(magnet.Id, out var condition) ? condition : null, userId);
            if (withContents)
                AttachedTo(copy.Id).UnionWith(AttachedTo(magnet.Id));
            foreach (var child in ChildrenOf(magnet.Id).Where(c => c.Id != copy.Id).ToList())
                CopyMagnet(child, copy.Id, NameOf(child.Id), withContents, userId);
            return copy;
        }

        internal List<Guid> ClickFinderFields(Guid groupId)
        {
            if (!_clickFinderFields.TryGetValue(groupId, out var fields))
                _clickFinderFields[groupId] = fields = new List<Guid>();
            return fields;
        }

        /// <summary>
        /// Per click finder field of the group: "the field is filled", and one condition per value
        /// its visible contents have there. Their ids follow from group, field and value, so they
        /// stay the same between calls.
        /// </summary>
        internal IEnumerable<Condition> ClickFinderConditions(Guid groupId)
        {
            var docs = DocsOf(groupId).Where(d => d.Content.VisibilityStatus == VisibilityStatus.Normal).ToList();
            foreach (var field in ClickFinderFields(groupId))
            {
                var fieldIds = new[] { new SearchFieldId { FieldId = field, ContentType = ContentType.Content } };
                yield return Keep(new FieldExistsCondition { FieldIds = fieldIds, FieldIsFilled = true }, groupId, field, "");
                foreach (var value in docs.Select(d => FieldValue(d, field)).Where(v => v != null).SelectMany(v => v is Guid[] ids ? ids.Cast<object>() : new[] { v }).Distinct())
                {
                    Condition condition;
                    switch (value)
                    {
                        case long number: condition = new FixedRangeLongCondition { LowerBoundField = number, UpperBoundField = number }; break;
                        case DateTime date: condition = new FixedRangeDateTimeCondition { Date = date.Date, EndDate = date.Date.AddDays(1).AddTicks(-1) }; break;
                        case Guid id: condition = new SelectionContainsAnyIdCondition { SelectedIds = new[] { id } }; break;
                        default: condition = new StringEqualsCondition { Value = value.ToString() }; break;
                    }
                    ((MultiFieldCondition)condition).FieldIds = fieldIds;
                    yield return Keep(condition, groupId, field, value is DateTime day ? day.Date.Ticks.ToString() : value.ToString());
                }
            }
        }

        private Condition Keep(Condition condition, Guid groupId, Guid field, string value)
        {
            using (var md5 = System.Security.Cryptography.MD5.Create())
                condition.Id = new Guid(md5.ComputeHash(System.Text.Encoding.UTF8.GetBytes(groupId + "/" + field + "/" + value)));
            Conditions[condition.Id] = condition;
            return condition;
        }

        internal IEnumerable<TorviviaMagnet> MagnetsOf(Guid groupId) => Magnets.Values.Where(m => m.GroupId == groupId);

        internal IEnumerable<TorviviaMagnet> ChildrenOf(Guid magnetId) => Magnets.Values.Where(m => m.ParentMagnetId == magnetId);

        internal void UpdateHasChilds(Guid magnetId)
        {
            if (Magnets.TryGetValue(magnetId, out var magnet))
                magnet.HasChilds = ChildrenOf(magnetId).Any();
        }

        internal HashSet<Guid> AttachedTo(Guid magnetId)
        {
            if (!Attached.TryGetValue(magnetId, out var ids))
                Attached[magnetId] = ids = new HashSet<Guid>();
            return ids;
        }

        internal bool IsStatic(Guid magnetId, Guid contentId) => Attached.TryGetValue(magnetId, out var ids) && ids.Contains(contentId);

        internal bool IsDynamic(Guid magnetId, Doc doc) => Conditions.TryGetValue(magnetId, out var condition) && Magnets.ContainsKey(magnetId) && Matches(doc, condition);

        /// <summary>
        /// The visible contents of a magnet with the affinity asked for; without
        /// ignoreDynamicOfChildren also those its sub-magnets find by their conditions.
        /// </summary>
        internal IEnumerable<Doc> ContentsOfMagnet(Guid magnetId, MagnetAffinity affinity, bool ignoreDynamicOfChildren = true)
        {
            if (!Magnets.TryGetValue(magnetId, out var magnet))
                return Enumerable.Empty<Doc>();
            var children = ChildrenOf(magnetId).ToList();
            return DocsOf(magnet.GroupId).Where(d => d.Content.VisibilityStatus == VisibilityStatus.Normal).Where(d =>
                (affinity & MagnetAffinity.Static) != 0 && IsStatic(magnetId, d.Content.Id) ||
                (affinity & MagnetAffinity.Dynamic) != 0 && (IsDynamic(magnetId, d) || !ignoreDynamicOfChildren && children.Any(c => IsDynamic(c.Id, d))));
        }

        /// <summary>
        /// The affinity of the content to any magnet: static when attached to one, dynamic when a
        /// magnet's condition finds it.
        /// </summary>
        internal MagnetAffinity AffinityOf(Doc doc)
        {
            var affinity = MagnetAffinity.None;
            foreach (var magnet in MagnetsOf(doc.Content.GroupId))
            {
                if (IsStatic(magnet.Id, doc.Content.Id)) affinity |= MagnetAffinity.Static;
                if (IsDynamic(magnet.Id, doc)) affinity |= MagnetAffinity.Dynamic;
            }
            return affinity;
        }

        /// <summary>
        /// A magnet whose condition selects the user (a user selected in a selection field).
        /// </summary>
        internal bool SelectsUser(Guid magnetId, Guid userId)
        {
            return Conditions.TryGetValue(magnetId, out var condition) && All(condition).OfType<SelectionCondition>().Any(s => s.SelectedIds != null && s.SelectedIds.Contains(userId));
        }

        /// <summary>
        /// A magnet with the contents it lists (attached or found by its condition) and its sub-magnets, for the export.
        /// </summary>
        internal ContentTreeFolder Tree(Guid magnetId)
        {
            return new ContentTreeFolder
            {
                Id = magnetId,
                Name = NameOf(magnetId),
                Files = ContentsOfMagnet(magnetId, MagnetAffinity.Any).Select(d => d.Content.Id).ToArray(),
                Folders = ChildrenOf(magnetId).Select(m => Tree(m.Id)).ToArray()
            };
        }

        internal static IEnumerable<Condition> All(Condition condition)
        {
            yield return condition;
            if (condition is ConditionGroup group && group.SubConditions != null)
                foreach (var sub in group.SubConditions.Where(s => s != null).SelectMany(All))
                    yield return sub;
        }

        internal bool Matches(Doc doc, Condition condition)
        {
            switch (condition)
            {
                case null:
                    return false;
                case ConditionGroup group:
                {
                    var results = (group.SubConditions ?? new Condition[0]).Where(s => s != null).Select(s => Matches(doc, s));
                    switch (group.Operator)
                    {
                        case LogicalOperator.Or: return results.Any(r => r);
                        case LogicalOperator.Nor: return !results.Any(r => r);
                        default: return results.All(r => r);
                    }
                }
                case AlwaysTrueCondition _:
                    return true;
                case TypeCondition type:
                    return (type.Type & ContentType.Content) != 0;
                case ContentIsStampedCondition stamped:
                    return IsStamped(doc, stamped.StampId);
                case ContentIsNotStampedCondition notStamped:
                    return !IsStamped(doc, notStamped.StampId);
                case MultiFieldCondition multi:
                    return Values(doc, multi.FieldIds).Any(v => MatchesValue(v, multi)) || multi is FieldNotExistsCondition && !Values(doc, multi.FieldIds).Any();
                default:
                    return false;
            }
        }

        private bool IsStamped(Doc doc, Guid stampId) => (doc.Content.StampedInfos ?? new StampedInfo[0]).Any(s => stampId == Guid.Empty || s.StampId == stampId);

        /// <summary>
        /// The values of the fields; without fields, the name, the text of the file and the
        /// text properties.
        /// </summary>
        private IEnumerable<object> Values(Doc doc, SearchFieldId[] fieldIds)
        {
            var ids = fieldIds.HasItems()
                ? fieldIds.Select(f => f.FieldId)
                : new[] { PropertyDefinitionInfo.Name.Id, PropertyDefinitionInfo.Fulltext.Id }.Concat((doc.Content.Properties ?? new TorviviaProperty[0]).OfType<SingleLineTextProperty>().Select(p => p.PropertyDefId));
            return ids.Select(id => FieldValue(doc, id)).Where(v => v != null && !(v is string s && s.Length == 0) && !(v is Guid[] g && g.Length == 0));
        }

        private static bool MatchesValue(object value, MultiFieldCondition condition)
        {
            var text = value as string;
            switch (condition)
            {
                case FieldExistsCondition exists:
                    return exists.FieldIsFilled != false;
                case FieldNotExistsCondition _:
                    return false;
                case StringEqualsCondition equals:
                    return text != null && string.Equals(text, equals.Value, StringComparison.CurrentCultureIgnoreCase);
                case RegexCondition regex:
                    return text != null && regex.Pattern != null && Regex.IsMatch(text, regex.Pattern, RegexOptions.IgnoreCase);
                case ContainsAnyStringCondition any:
                    return text != null && Terms(any).Any(t => Contains(text, t));
                case FieldStartsWithAnyStringCondition startsWith:
                    return text != null && Terms(startsWith).Any(t => text.StartsWith(t, StringComparison.CurrentCultureIgnoreCase));
                case MultiTermsStringCondition all:
                    return text != null && Terms(all).All(t => Contains(text, t));
                case ComparingLongCondition comparing when value is long number:
                    switch (comparing.Operator)
                    {
                        case ValueComparingOperator.LessThan: return number < comparing.Value;
                        case ValueComparingOperator.LessThanOrEqual: return number <= comparing.Value;
                        case ValueComparingOperator.GreaterThan: return number > comparing.Value;
                        case ValueComparingOperator.GreaterThanOrEqual: return number >= comparing.Value;
                        default: return number == comparing.Value;
                    }
                case FixedRangeLongCondition range when value is long number:
                    return number >= range.LowerBoundField && number <= range.UpperBoundField;
                case DateTimeCondition date when value is DateTime time:
                    return date.Matches(time);
                case SelectionCondition selection when value is Guid[] ids:
                    return selection.Matches(ids);
                default:
                    return false;
            }
        }

        private static IEnumerable<string> Terms(MultiTermsStringCondition condition) => (condition.Terms ?? new string[0]).Where(t => !string.IsNullOrEmpty(t));

        private static bool Contains(string text, string term) => term != null && text.IndexOf(term, StringComparison.CurrentCultureIgnoreCase) >= 0;

    }

    internal static class Items
    {
        internal static bool HasItems<T>(this T[] items) => items != null && items.Length > 0;
    }
}
