/*
 * Keeps all language values of one resource id and resolves the text for a requested language
 * through several fallbacks. Values stay in a list ordered by Language, so SetValue and GetValue
 * can binary search it using ResourceString.Empty keys. The entry's fromFile flag and each value's
 * FromFile track what was loaded, and removed records the deletion of a loaded value. Changed
 * combines these, and ChangedItems extracts the values added since loading.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Runtime.Serialization;
using JetBrains.ReSharper.Annotations;
using System.Windows.Forms;
using ZALVITRO.Utilities;

namespace LorvoMex
{
    [DataContract]
    sealed class ResourceStringEntry : IComparable<ResourceStringEntry>
    {
        /// <summary>
        /// Must stay ordered by ordinal Language, because BinarySearch and the insert at ~index
        /// rely on that order.
        /// </summary>
        [DataMember(IsRequired = true)] List<ResourceString> values;
        bool fromFile;
        bool removed;

        [OnDeserialized, UsedImplicitly]
        void OnDeserialized(StreamingContext context)
        {
            this.fromFile = true;
            // Null values and values with an unknown culture are dropped on load.
            this.values = ((IEnumerable<ResourceString>)this.values).ToDistinctSortedList(rs => rs != null && rs.IsValid, null);
        }

        internal ResourceStringEntry([NotNull] string id, params ResourceString[] values)
        {
            if (id == null)
            {
                throw new ArgumentNullException("id");
            }
            this.Id = id;
            this.values = ((IEnumerable<ResourceString>)values).ToDistinctSortedList(val => val.IsValid, null);
        }

        [DataMember(IsRequired = true)]
        internal string Id { get; private set; }

        internal void SetValue(string lang, string value, bool multiline)
        {
            try
            {
                // An unknown culture throws here and is swallowed below, so the call then does
                // nothing.
                var val = new ResourceString(lang, value, multiline);
                int index = this.values.BinarySearch(val);
                if (index < 0)
                {
                    this.values.Insert(~index, val);
                    return;
                }
                // Only a differing Value replaces the stored one, and the replacement is not
                // FromFile, which makes Changed true. A change to Multiline alone keeps the old
                // value.
                if (this.values[index].Value != value)
                {
                    this.values[index] = val;
                }
            }
            catch (Exception ex)
            {
                if (ex is System.Threading.ThreadAbortException)
                {
                    throw;
                }
            }
        }

        [CanBeNull]
        internal string GetValue([NotNull] string lang)
        {
            if (this.values.IsNullOrEmpty())
            {
                return null;
            }
            ResourceString empty = ResourceString.Empty(lang);
            int index;
            if (empty != null)
            {
                index = this.values.BinarySearch(empty);
                if (index >= 0)
                {
                    return this.values[index].Value;
                }
                // Fallback order is the exact canonical name, then the part before '-', then that
                // part's specific culture, then the first value for any region of it, and finally
                // the first value. Example: "de-AT" against [de-DE, en] misses both "de-AT" and
                // "de", then CreateSpecificCulture("de") gives "de-DE", which is returned.
                index = lang.IndexOf('-');
            }
            else if ((index = lang.IndexOf('-')) <= 0)
            {
                // An unknown name with no '-' past its first character goes straight to the first
                // value.
                return this.values[0].Value;
            }
            if (index > 0)
            {
                lang = lang.Substring(0, index);
                empty = ResourceString.Empty(lang);
                if (empty != null)
                {
                    index = this.values.BinarySearch(empty);
                    if (index >= 0)
                    {
                        return this.values[index].Value;
                    }
                }
            }
            if (empty != null)
            {
                try
                {
                    empty = ResourceString.Empty(CultureInfo.CreateSpecificCulture(lang).Name);
                }
                catch
                {
                    empty = null;
                }
                if (empty != null && (index = this.values.BinarySearch(empty)) >= 0)
                {
                    return this.values[index].Value;
                }
            }
            // Example: "de" against [de-CH, en] reaches this point and matches "de-CH".
            lang += '-';
            var res = this.values.Find(v => v.Language.StartsWith(lang));
            return res == null ? this.values[0].Value : res.Value;
        }

        [CanBeNull]
        internal ResourceString GetValueIfExists([NotNull] string lang)
        {
            // Exact string match, without normalizing lang.
            return this.values.Find(rs => rs.Language == lang);
        }

        [NotNull]
        internal List<string> Languages
        {
            get { return this.values.ConvertAll<string>(val => val.Language); }
        }

        internal bool Changed
        {
            get { return this.removed || !this.fromFile || this.values.Exists(val => !val.FromFile); }
        }

        [NotNull]
        internal ResourceStringEntry ChangedItems
        {
            get { return new ResourceStringEntry(this.Id, this.values.FindAll(val => !val.FromFile).ToArray()); }
        }

        internal void Remove([NotNull] string lang)
        {
            int index = this.values.FindIndex(val => val.Language == lang);
            if (index < 0)
            {
                return;
            }
            if (this.values[index].FromFile)
            {
                // Only removing a loaded value counts as a change; a value added since loading
                // just disappears.
                this.removed = true;
            }
            this.values.RemoveAt(index);
        }

        [NotNull]
        internal ResourceStringEntry Rename([NotNull] string newId)
        {
            var rse = new ResourceStringEntry(newId, null);
            // Each copied value is created anew and so is not FromFile, which makes the renamed
            // entry count as changed.
            this.values.ForEach(val => rse.SetValue(val.Language, val.Value, val.Multiline));
            return rse;
        }

        int IComparable<ResourceStringEntry>.CompareTo(ResourceStringEntry other)
        {
            return string.Compare(this.Id, other == null ? null : other.Id, StringComparison.Ordinal);
        }
    }
}
