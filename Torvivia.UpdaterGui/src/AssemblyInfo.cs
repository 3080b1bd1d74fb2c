namespace Torvivia
{
    internal static partial class AssemblyInfo
    {
        #region shared version informations

        internal const string Configuration = "";

        internal const string Company = "torvivia";

        internal const string Produkt = "torvivia® social document management";

        internal const string Copyright = "Copyright © torvivia 2011";

        internal const string Trademark = "torvivia®";

        internal const string InvariantCulture = "";

        #endregion

        #region executable Version

        internal const int Major = 2;

        private const string MajorVersion = "2.";

        internal const int Minor = 5;

        private const string MinorVersion = "5.";

        // usually zero for CCM-project or enterprise editions
        internal const int Build = 0;

        private const string BuildVersion = "0.";

        private const string Revision = "0";

        internal const string Version = MajorVersion + MinorVersion + BuildVersion + Revision;

        internal const string FileVersion = MajorVersion + MinorVersion + BuildVersion + Revision;

        #endregion

        #region updater version

        // NOTE: AutoUpdateMinorVersion is the minor version of the autoupdater executable itself !

        // AutoUpdateMinorVpersion = 1 and AutoUpdateBuild = 5 if AutoUpdateVersion = "2.1.5.0"

        private const string AutoUpdaterMinor = "1";

        private const string AutoUpdaterMinorVersion = AutoUpdaterMinor + ".";

        internal const int AutoUpdaterBuild = 5;

        private const string AutoUpdaterBuildVersion = "5.";

        internal const string AutoUpdaterVersion = MajorVersion + AutoUpdaterMinorVersion + AutoUpdaterBuildVersion +
                                                   Revision;

        internal const string AutoUpdaterFileVersion = MajorVersion + AutoUpdaterMinorVersion + AutoUpdaterBuildVersion +
                                                       Revision;

        #endregion
    }
}
