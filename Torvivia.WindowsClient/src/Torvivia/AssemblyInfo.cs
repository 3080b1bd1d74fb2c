namespace Torvivia
{
    internal static class AssemblyInfo
    {
        #region Constants

        internal const string Configuration = "RELEASE";
        internal const string Company = "torvivia";
        internal const string Produkt = "torvivia® social document management";
        internal const string Copyright = "Copyright © torvivia 2016";
        internal const string Trademark = "torvivia®";
        internal const string InvariantCulture = "";

        internal const int Major = 4;
        private const string MajorVersion = "4.";

        internal const int Minor = 8;
        private const string MinorVersion = "8.";

        internal const int Build = 19;
        private const string BuildVersion = "19.";

        internal const string Version = MajorVersion + MinorVersion + BuildVersion + "0";
        internal const string FileVersion = Version;

        private const string AutoUpdaterMinorVersion = "1.";
        internal const int AutoUpdaterBuild = 10;
        private const string AutoUpdaterBuildVersion = "10.";
        internal const string AutoUpdaterVersion = MajorVersion + AutoUpdaterMinorVersion + AutoUpdaterBuildVersion + "0";
        internal const string AutoUpdaterFileVersion = AutoUpdaterVersion;

        #endregion Constants
    }
}
