/*
 * Holds one language's text for a resource entry, either read from a data contract or created in
 * code. Language is normalized to the canonical culture name, so ordinal comparison by Language,
 * the only thing CompareTo looks at, treats equivalent spellings as equal. Empty returns cached
 * instances without text, meant as search keys for that comparison.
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
    sealed class ResourceString : IComparable<ResourceString>
    {
        static readonly object EmptyValuesSync = new object();
        static readonly Dictionary<string, ResourceString> EmptyValues = new Dictionary<string, ResourceString>();

        [UsedImplicitly, OnDeserialized]
        void OnDeserialized(StreamingContext context)
        {
            // Marks the value as loaded, so entries can tell saved values from ones added later.
            this.FromFile = true;
            if (this.Value == null)
            {
                this.Value = string.Empty;
            }
            try
            {
                // An unknown culture name throws here, and the value is then kept but flagged
                // invalid instead of failing the whole load.
                this.Language = CultureInfo.GetCultureInfo(this.Language).Name;
                this.IsValid = true;
            }
            catch
            {
                this.IsValid = false;
            }
        }

        internal ResourceString(string lang, string value, bool multiline)
        {
            // Unlike deserialization, an unknown culture name throws out of the constructor.
            this.Language = CultureInfo.GetCultureInfo(lang).Name;
            this.IsValid = true;
            this.Value = value.NullToEmpty();
            this.Multiline = multiline;
        }

        [DataMember(IsRequired = true), NotNull]
        internal string Language { get; private set; }

        [DataMember(IsRequired = true), NotNull]
        internal string Value { get; private set; }

        [DataMember(EmitDefaultValue = false)]
        internal bool Multiline { get; private set; }

        internal bool FromFile { get; private set; }
        
        internal bool IsValid { get; private set; }

        [CanBeNull]
        internal static ResourceString Empty([CanBeNull] string lang)
        {
            if (lang == null)
            {
                return null;
            }

            ResourceString ret;
            lock (EmptyValuesSync)
            {
                // The first lookup uses the name as given, so a spelling such as "DE-de" misses
                // here and is retried after normalizing, because only canonical names are stored.
                if (EmptyValues.TryGetValue(lang, out ret))
                {
                    return ret;
                }
                try
                {
                    lang = CultureInfo.GetCultureInfo(lang).Name;
                }
                catch
                {
                    // Unknown culture names yield null rather than throwing.
                    return null;
                }
                if (EmptyValues.TryGetValue(lang, out ret))
                {
                    return ret;
                }
                EmptyValues[lang] = ret = new ResourceString(lang, null, false);
                return ret;
            }
        }

        int IComparable<ResourceString>.CompareTo(ResourceString other)
        {
            return string.Compare(this.Language, other == null ? null : other.Language, StringComparison.Ordinal);
        }
    }
}
