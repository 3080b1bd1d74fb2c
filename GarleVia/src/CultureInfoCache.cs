using System.Collections.Generic;
using System.Globalization;
using JetBrains.ReSharper.Annotations;

namespace GarleVia
{
    public static class CultureInfoCache
    {
        [NotNull]
        public const string DefaultLanguage = "de";
        [NotNull]
        public static readonly CultureInfo German = new CultureInfo("de-DE");
        [NotNull]
        public static readonly CultureInfo English = new CultureInfo("en-GB");
        [NotNull]
        public static readonly CultureInfo American = new CultureInfo("en-US");
        [NotNull]
        public static readonly CultureInfo Default = German;

        [NotNull]
        private static readonly Dictionary<string, CultureInfo> Cache = new Dictionary<string, CultureInfo>
        {
            {DefaultLanguage, German},
            {"de-DE", German},
            {"en", American},
            {"en-US", American},
            {"en-GB", English}
        };

        [NotNull]
        public static CultureInfo Get([CanBeNull] string lang)
        {
            // Null or empty input falls back to "de", which is mapped to the de-DE culture.
            if (string.IsNullOrEmpty(lang))
                lang = DefaultLanguage;
            CultureInfo culture;
            // Names that are not in the table are created and then kept for later calls. An
            // unknown culture name makes the CultureInfo constructor throw, and nothing is cached
            // for it. Access to the dictionary is locked, so concurrent calls do not write to it
            // at the same time.
            lock (Cache)
            {
                if (Cache.TryGetValue(lang, out culture))
                    return culture;
                else
                    return Cache[lang] = new CultureInfo(lang);
            }
        }
    }
}
