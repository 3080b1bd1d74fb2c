// Stands in for the document-management server, which can't be had: stamps, their fields,
// actions and visual stamps, and what stamping does to a content.
using System;
using System.Collections.Generic;
using System.Linq;
using GarleVia;
using Torvivia.WindowsClient.TorviviaServiceReference;

namespace Torvivia.ServerStandIn
{
    internal sealed partial class Store
    {
        internal readonly Dictionary<Guid, TorviviaStamp> Stamps = new Dictionary<Guid, TorviviaStamp>();
        internal readonly Dictionary<Guid, StampField[]> StampFields = new Dictionary<Guid, StampField[]>();
        internal readonly Dictionary<Guid, StampAction[]> StampActions = new Dictionary<Guid, StampAction[]>();
        internal readonly Dictionary<Guid, TorviviaVisualStampDef> VisualStampDefs = new Dictionary<Guid, TorviviaVisualStampDef>();

        /// <summary>
        /// Whether the user may stamp the content with the stamp: his group, the stamp's user list
        /// and its magnet list (the content in, or out of, those magnets).
        /// </summary>
        internal bool MayStamp(TorviviaStamp stamp, Doc doc, Guid userId)
        {
            if (doc.Content.GroupId != stamp.GroupId || !CanEdit(stamp.GroupId, userId))
                return false;
            var users = stamp.UserIds ?? new Guid[0];
            if (users.Length > 0 && users.Contains(userId) != stamp.UserIdsIsWhiteList)
                return false;
            var magnets = stamp.MagnetIds ?? new Guid[0];
            return magnets.Length == 0 || magnets.Any(m => IsStatic(m, doc.Content.Id) || IsDynamic(m, doc)) == stamp.MagnetIdsIsWhiteList;
        }

        internal sealed class StampInput
        {
            internal Dictionary<int, string> Texts;
            internal Dictionary<int, long?> Longs;
            internal Dictionary<int, DateTime> Dates;
            internal Dictionary<int, Guid[]> Selections;
            internal AnnotationAppearance? Appearance;
        }

        /// <summary>
        /// Sets the stamp's fields on the content (user input where the user gave some, else the
        /// field's value), as each field's add and overwrite options say, and records the stamp.
        /// </summary>
        internal void Stamp(TorviviaStamp stamp, Doc doc, Guid userId, StampInput input)
        {
            Changed(doc, userId);
            var properties = (doc.Content.Properties ?? new TorviviaProperty[0]).ToList();
            var fields = StampFields.TryGetValue(stamp.Id, out var f) ? f : new StampField[0];
            for (var index = 0; index < fields.Length; index++)
            {
                var field = fields[index];
                PropertyDefinitions.TryGetValue(field.PropDefId, out var definition);
                var value = Value(field, definition, index, input);
                if (value == null)
                    continue;
                if (field.PropDefId == PropertyDefinitionInfo.Name.Id)
                {
                    Names[doc.Content.Id] = value.Value;
                    continue;
                }
                var exists = properties.Any(p => p.PropertyDefId == field.PropDefId);
                var add = field.AddOption ?? definition?.DefaultAddOption ?? AddType.IfNotExists;
                if (add == AddType.Never && !exists || (add == AddType.IfNotExistsElseIgnore && exists))
                    continue;
                var same = properties.Where(p => p.PropertyDefId == field.PropDefId).ToList();
                var overwrite = field.OverwriteOption ?? definition?.DefaultOverwriteOption ?? OverwriteType.All;
                if (add != AddType.Always || exists && overwrite == OverwriteType.All)
                {
                    var replaced = overwrite == OverwriteType.First ? same.Take(1) : overwrite == OverwriteType.Last ? same.Skip(Math.Max(0, same.Count - 1)) : same;
                    foreach (var old in replaced.ToList())
                        properties.Remove(old);
                }
                var property = value.Property;
                property.PropertyDefId = field.PropDefId;
                property.Position = properties.Count(p => p.PropertyDefId == field.PropDefId);
                properties.Add(property);
            }
            doc.Content.Properties = properties.ToArray();
            doc.Content.StampedInfos = (doc.Content.StampedInfos ?? new StampedInfo[0])
                .Concat(new[] { new StampedInfo { StampId = stamp.Id, UserId = userId, StampDate = DateTime.Now.Ticks } }).ToArray();
            doc.Content.IsVisualStamped = doc.Content.IsVisualStamped == true || VisualStampDefs.ContainsKey(stamp.Id);
            // A visual stamp placed by the user stays on the page as a stamp annotation.
            if (input.Appearance != null && VisualStampDefs.TryGetValue(stamp.Id, out var design))
                using (var image = new System.IO.MemoryStream())
                {
                    FilledDesign(stamp, design, input).Image.Save(image, System.Drawing.Imaging.ImageFormat.Png);
                    doc.Annotations = doc.Annotations.Concat(new[] { new TorviviaStampAnnotation { Image = image.ToArray(), Appearance = input.Appearance.Value } }).ToArray();
                    doc.Content.AnnotatedPDFExists = true;
                }
        }

        /// <summary>
        /// The visual design with the values stamping sets in place of its field macros.
        /// </summary>
        internal TorviviaVisualStampDef FilledDesign(TorviviaStamp stamp, TorviviaVisualStampDef design, StampInput input)
        {
            var drawn = new TorviviaVisualStampDef { BorderWidth = design.BorderWidth, BorderColor = design.BorderColor, BackColor = design.BackColor, X = design.X, Y = design.Y };
            drawn.VisualStampRowDefs = Array.ConvertAll(design.VisualStampRowDefs, row =>
            {
                var copy = (TorviviaVisualStampRowDef)row.Clone();
                copy.FinalText = StampText(stamp, row.Text, input);
                if (copy is TorviviaVisualStampDoubleColumnRowDef two)
                    two.FinalText2 = StampText(stamp, two.Text2, input);
                return copy;
            });
            return drawn;
        }

        /// <summary>
        /// A visual stamp row's text with each field macro replaced by the value stamping sets.
        /// </summary>
        private string StampText(TorviviaStamp stamp, string text, StampInput input)
        {
            var fields = StampFields.TryGetValue(stamp.Id, out var f) ? f : new StampField[0];
            return string.Concat(NorvaRel.TorviviaStringTool.SplitVisualStampRowMakros(text ?? "").Select(part =>
            {
                if (part.MakroType != NorvaRel.VisualStampRowMakro.Type.PropDefId)
                    return part.String;
                var index = System.Array.FindIndex(fields, field => field.PropDefId == part.Id);
                if (index < 0)
                    return "";
                PropertyDefinitions.TryGetValue(part.Id, out var definition);
                var value = Value(fields[index], definition, index, input);
                var property = value?.Property;
                return value == null ? "" : value.Value ?? (property is LongProperty l ? l.Value.ToString()
                    : property is DateTimeProperty d ? d.Value.ToShortDateString()
                    : string.Join(", ", ((SelectionProperty)property).SelectedIds.Select(id => NameOf(id))));
            }));
        }

        private sealed class StampedValue
        {
            internal TorviviaProperty Property;
            internal string Value;
        }

        private static StampedValue Value(StampField field, PropertyDefinition definition, int index, StampInput input)
        {
            string text = null;
            if (input.Texts != null && input.Texts.TryGetValue(index, out var t)) text = t;
            switch (definition)
            {
                case LongPropDef _:
                {
                    var number = input.Longs != null && input.Longs.TryGetValue(index, out var l) ? l : field.LongValue;
                    return number == null ? null : new StampedValue { Property = new LongProperty { Value = number } };
                }
                case DateTimePropDef _:
                {
                    DateTime? date = input.Dates != null && input.Dates.TryGetValue(index, out var d) ? d : (DateTime?)null;
                    if (date == null && field.DynamicDateSettings != null)
                        date = (field.DynamicDateSettings.DateTimeValue ?? DateTime.Now).AddTicks(field.DynamicDateSettings.AddToDateTimeValueType == DateUnit.Ticks ? field.DynamicDateSettings.AddToDateTimeValue : 0);
                    return date == null ? null : new StampedValue { Property = new DateTimeProperty { Value = date.Value } };
                }
                case SelectionPropDef _:
                {
                    var ids = input.Selections != null && input.Selections.TryGetValue(index, out var s) ? s : field.DefaultSelectedIds;
                    return ids == null ? null : new StampedValue { Property = new SelectionProperty { SelectedIds = ids } };
                }
                default:
                    text = text ?? field.StringValue;
                    return text == null ? null : new StampedValue { Property = new SingleLineTextProperty { Value = text }, Value = text };
            }
        }

    }
}
