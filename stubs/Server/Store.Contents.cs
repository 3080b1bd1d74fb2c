// Stands in for the document-management server, which can't be had: documents, their fields
// (the fixed ones and the user-defined properties) and how they are ordered.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using GarleVia;
using Torvivia.WindowsClient.TorviviaServiceReference;

namespace Torvivia.ServerStandIn
{
    internal sealed partial class Store
    {
        private int _documentNo;

        private static readonly System.Reflection.MethodInfo MemberwiseClone = typeof(object).GetMethod("MemberwiseClone", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic);

        /// <summary>
        /// A shallow copy (the client's types run client code when deserialized, so no copy goes
        /// through the serializer); arrays and properties of stored items are replaced, never
        /// changed in place, so copies keep their values.
        /// </summary>
        internal static T Clone<T>(T value) where T : class
        {
            return value == null ? null : (T)MemberwiseClone.Invoke(value, null);
        }

        internal Doc NewDoc(Guid groupId, string name, Guid userId)
        {
            TorviviaGroup group;
            Groups.TryGetValue(groupId, out group);
            var now = DateTime.Now;
            var doc = new Doc
            {
                Content = new TorviviaContent
                {
                    Id = Guid.NewGuid(),
                    GroupId = groupId,
                    CreatorId = userId,
                    EditorId = userId,
                    CreateDate = now,
                    ChangeDate = now,
                    FileCreateDate = now,
                    FileChangeDate = now,
                    DocumentNo = ++_documentNo,
                    Version = 1,
                    IsVisualStamped = false,
                    InitVersionExists = true,
                    State = ContentState.Ready,
                    VisibilityStatus = VisibilityStatus.Normal,
                    Versioning = group?.Versioning ?? VersioningType.All
                }
            };
            Init(doc.Content);
            Docs[doc.Content.Id] = doc;
            Names[doc.Content.Id] = name;
            return doc;
        }

        /// <summary>
        /// Empty lists instead of none, for every item the store creates.
        /// </summary>
        internal static T Init<T>(T item) where T : TorviviaContent
        {
            item.Properties = new TorviviaProperty[0];
            item.VersionInfos = new VersionInfo[0];
            item.StampedInfos = new StampedInfo[0];
            item.WebLinks = new TorviviaWebLink[0];
            return item;
        }

        internal void Delete(Doc doc)
        {
            Docs.Remove(doc.Content.Id);
            foreach (var ids in Attached.Values)
                ids.Remove(doc.Content.Id);
            foreach (var other in Docs.Values)
                other.Assignments.RemoveAll(a => a.ContentId == doc.Content.Id);
        }

        /// <summary>
        /// The group of a content, magnet or stamp; empty for anything else.
        /// </summary>
        internal Guid GroupOf(Guid id)
        {
            if (Docs.TryGetValue(id, out var doc)) return doc.Content.GroupId;
            if (Magnets.TryGetValue(id, out var magnet)) return magnet.GroupId;
            if (Stamps.TryGetValue(id, out var stamp)) return stamp.GroupId;
            return Guid.Empty;
        }

        /// <summary>
        /// The visible document of the group with that name (names are unique in a group, ignoring
        /// case).
        /// </summary>
        internal Doc DocNamed(Guid groupId, string name, Doc except = null)
        {
            return DocsOf(groupId).FirstOrDefault(d => d != except && string.Equals(NameOf(d.Content.Id), name, StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>
        /// "name (2).ext", "name (3).ext" … for the first name not used in the group.
        /// </summary>
        internal string FreeName(Guid groupId, string name)
        {
            var ext = Path.GetExtension(name);
            var stem = name.Substring(0, name.Length - ext.Length);
            for (var i = 2; ; i++)
            {
                var candidate = stem + " (" + i + ")" + ext;
                if (DocNamed(groupId, candidate) == null)
                    return candidate;
            }
        }

        /// <summary>
        /// Records the content as it is and counts up its version; fileChanged also counts up the
        /// file version.
        /// </summary>
        internal void Changed(Doc doc, Guid userId, bool fileChanged = false)
        {
            var content = doc.Content;
            doc.Versions.Add(Clone(content));
            doc.OldAnnotations[content.Version] = doc.Annotations;
            content.Version++;
            if (fileChanged)
            {
                content.FileVersion = doc.Files.Count;
                content.FileId = doc.Files[doc.Files.Count - 1].ToString("N");
            }
            content.EditorId = userId;
            content.ChangeDate = DateTime.Now;
            // Newest first, down to the first version, as the client's version tab reads them.
            var earlier = content.VersionInfos.Length > 0 ? content.VersionInfos : new[] { VersionInfoOf(doc.Versions[0]) };
            content.VersionInfos = new[] { VersionInfoOf(content) }.Concat(earlier).ToArray();
        }

        internal static VersionInfo VersionInfoOf(TorviviaContent c) =>
            new VersionInfo { Version = c.Version, FileVersion = c.FileVersion, EditorId = c.EditorId, ChangeDate = c.ChangeDate.Ticks };

        /// <summary>
        /// The value of a field of the content: a fixed field (name, dates, numbers…) or a
        /// user-defined property; null when it has none. Texts, longs, dates and id lists.
        /// </summary>
        internal object FieldValue(Doc doc, Guid fieldId)
        {
            var c = doc.Content;
            var name = NameOf(c.Id) ?? "";
            if (fieldId == PropertyDefinitionInfo.Name.Id) return name;
            if (fieldId == PropertyDefinitionInfo.NameWithoutExt.Id) return Path.GetFileNameWithoutExtension(name);
            if (fieldId == PropertyDefinitionInfo.Ext.Id) return Path.GetExtension(name).TrimStart('.');
            if (fieldId == PropertyDefinitionInfo.DocumentNo.Id) return (long)c.DocumentNo;
            if (fieldId == PropertyDefinitionInfo.Group.Id) return NameOf(c.GroupId);
            if (fieldId == PropertyDefinitionInfo.OriginalFilename.Id) return c.FileImportPath == null ? null : Path.GetFileName(c.FileImportPath);
            if (fieldId == PropertyDefinitionInfo.OriginalFileDirectory.Id) return c.FileImportPath == null ? null : Path.GetDirectoryName(c.FileImportPath);
            if (fieldId == PropertyDefinitionInfo.Fulltext.Id) return Text(doc);
            if (fieldId == PropertyDefinitionInfo.Author.Id) return NameOf(c.CreatorId);
            if (fieldId == PropertyDefinitionInfo.Editor.Id) return NameOf(c.EditorId);
            if (fieldId == PropertyDefinitionInfo.CheckedOutBy.Id) return c.CheckedOutById == Guid.Empty ? null : NameOf(c.CheckedOutById);
            if (fieldId == PropertyDefinitionInfo.CreateDate.Id) return c.CreateDate;
            if (fieldId == PropertyDefinitionInfo.ChangeDate.Id) return c.ChangeDate;
            if (fieldId == PropertyDefinitionInfo.FileCreatedAt.Id) return c.FileCreateDate;
            if (fieldId == PropertyDefinitionInfo.FileEditedAt.Id) return c.FileChangeDate;
            if (fieldId == PropertyDefinitionInfo.FileVersion.Id) return (long)c.FileVersion;
            if (fieldId == PropertyDefinitionInfo.ArchiveEndDate.Id) return c.ArchiveEndDate == null ? (object)null : new DateTime(c.ArchiveEndDate.Value);
            var property = (c.Properties ?? new TorviviaProperty[0]).FirstOrDefault(p => p.PropertyDefId == fieldId);
            switch (property)
            {
                case SingleLineTextProperty text: return text.Value;
                case LongProperty number: return number.Value;
                case DateTimeProperty date: return date.Value;
                case SelectionProperty selection: return selection.SelectedIds;
                default: return null;
            }
        }

        internal IEnumerable<Doc> Sorted(IEnumerable<Doc> docs, Guid sortFieldId, bool descending)
        {
            var key = sortFieldId == Guid.Empty ? PropertyDefinitionInfo.Name.Id : sortFieldId;
            var comparer = Comparer<object>.Create(CompareValues);
            return descending ? docs.OrderByDescending(d => FieldValue(d, key), comparer) : docs.OrderBy(d => FieldValue(d, key), comparer);
        }

        private static int CompareValues(object x, object y)
        {
            if (x == null || y == null)
                return x == null ? (y == null ? 0 : -1) : 1;
            if (x is string a && y is string b)
                return string.Compare(a, b, StringComparison.CurrentCultureIgnoreCase);
            if (x is Guid[] || y is Guid[])
                return ((x as Guid[])?.Length ?? 0).CompareTo((y as Guid[])?.Length ?? 0);
            if (x.GetType() == y.GetType() && x is IComparable comparable)
                return comparable.CompareTo(y);
            return string.Compare(x.ToString(), y.ToString(), StringComparison.CurrentCultureIgnoreCase);
        }

        /// <summary>
        /// The text of the content's current file (or of the file version, from 1), when it is a
        /// text file; the streams are the client's gzip-compressed uploads.
        /// </summary>
        internal string Text(Doc doc, int fileVersion = 0)
        {
            var ext = Path.GetExtension(NameOf(doc.Content.Id) ?? "").ToLowerInvariant();
            if (doc.Files.Count == 0 || !TextExtensions.Contains(ext) || fileVersion > doc.Files.Count)
                return null;
            using (var reader = new StreamReader(new MemoryStream(FileBytes(doc.Files[(fileVersion > 0 ? fileVersion : doc.Files.Count) - 1]))))
                return reader.ReadToEnd();
        }

        /// <summary>
        /// A content, group, magnet, stamp or user by its id, as far as the user may see it.
        /// </summary>
        internal TorviviaContent Item(Guid id, Guid userId)
        {
            if (Docs.TryGetValue(id, out var doc)) return IsMember(doc.Content.GroupId, userId) ? doc.Content : null;
            if (Groups.TryGetValue(id, out var group)) return IsMember(id, userId) ? group : null;
            if (Magnets.TryGetValue(id, out var magnet)) return IsMember(magnet.GroupId, userId) ? magnet : null;
            if (Stamps.TryGetValue(id, out var stamp)) return IsMember(stamp.GroupId, userId) ? stamp : null;
            return ContactsOf(userId).FirstOrDefault(a => a.User.Id == id)?.User;
        }

        /// <summary>
        /// The id, kind and group of a content, group or magnet; null for anything else.
        /// </summary>
        internal ContentInfo Info(Guid id)
        {
            if (Docs.TryGetValue(id, out var doc)) return new ContentInfo { Id = new ContentId(id, ContentType.Content), GroupId = doc.Content.GroupId };
            if (Groups.ContainsKey(id)) return new ContentInfo { Id = new ContentId(id, ContentType.Group), GroupId = id };
            if (Magnets.TryGetValue(id, out var magnet))
                return new MagnetInfo { Id = new ContentId(id, ContentType.Magnet), GroupId = magnet.GroupId, ParentMagnetId = magnet.ParentMagnetId, HasCondition = magnet.HasCondition };
            return null;
        }

        /// <summary>
        /// The end of the archive time the settings give for the content; null for no archiving.
        /// </summary>
        internal long? ArchiveEnd(Doc doc, ArchiveSettings settings)
        {
            var date = settings.DateSettings;
            if (settings.ArchiveType == ArchiveType.NoArchive || date == null)
                return null;
            var start = date.DateTimeValue ?? (date.FieldRefId != null ? FieldValue(doc, date.FieldRefId.Value) as DateTime? : null) ?? DateTime.Now;
            return Add(Add(start, date.AddToDateTimeValueType, date.AddToDateTimeValue), date.SubtractFromDateTimeValueType, -date.SubtractFromDateTimeValue).Ticks;
        }

        private static DateTime Add(DateTime date, DateUnit unit, long value) => unit == DateUnit.Month ? date.AddMonths((int)value) : date.AddTicks(value);

        private static readonly HashSet<string> TextExtensions = new HashSet<string> { ".txt", ".csv", ".xml", ".htm", ".html", ".md", ".log", ".ini", ".json" };
    }
}
