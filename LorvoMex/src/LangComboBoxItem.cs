/*
 * Builds one shared, sorted list of items for every culture .NET knows, plus a separate NoLanguage
 * item, and looks items up by culture name for a combo box. Items show the culture's display name;
 * NoLanguage has a null Language and is never in the shared list.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using JetBrains.ReSharper.Annotations;
using System.Linq;

namespace LorvoMex
{
    sealed class LangComboBoxItem : IComparable<LangComboBoxItem>
    {
        /// <summary>
        /// Built once, on first use of the class, and ordered by CompareTo, which compares display
        /// names.
        /// </summary>
        static readonly List<LangComboBoxItem> Instances = GetInstances();
        internal static readonly LangComboBoxItem NoLanguage = new LangComboBoxItem(null);

        internal readonly string Language;
        readonly string name;

        LangComboBoxItem(CultureInfo culture)
        {
            if (culture == null)
            {
                this.name = "(Keine Sprache)";
                return;
            }

            this.Language = culture.Name;
            this.name = culture.DisplayName;
        }

        public int CompareTo(LangComboBoxItem other)
        {
            // NoLanguage compares as an empty string, so it would sort ahead of every culture.
            return string.CompareOrdinal(this.Language == null ? string.Empty : this.name, other.Language == null ? string.Empty : other.name);
        }

        public override string ToString()
        {
            return this.name;
        }

        static List<LangComboBoxItem> GetInstances()
        {
            var all = CultureInfo.GetCultures(CultureTypes.AllCultures).Select(culture => new LangComboBoxItem(culture)).ToList();
            all.Sort();
            return all;
        }

        [CanBeNull]
        internal static LangComboBoxItem Get([CanBeNull] string lang)
        {
            // Exact ordinal match on culture name, so an unknown or differently cased name returns
            // null.
            return lang == null ? NoLanguage : Instances.Find(lcb => lcb.Language == lang);
        }

        [NotNull]
        internal static List<LangComboBoxItem> GetAllOtherLanguages([CanBeNull] List<string> languages)
        {
            // A null list returns every culture item, and NoLanguage is never included.
            return Instances.FindAll(lcb => languages == null || !languages.Contains(lcb.Language));
        }
    }
}
