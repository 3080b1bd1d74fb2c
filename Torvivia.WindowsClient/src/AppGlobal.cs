using System.IO;
using System.Windows.Forms;

namespace Torvivia.WindowsClient
{
	public static class AppGlobal
	{
        /// <summary>
        /// Torvivia client version number
        /// </summary>
	    internal static readonly string VersionNr = string.Format("{0}.{1} (Build {2})", 4, 8, 19);

		/// <summary>
		/// Pfad zu den Grafiken für die CS-Applikation
		/// </summary>
		internal static readonly string ImagesPath = Path.Combine(Application.StartupPath, "Images");

		/// <summary>
		/// Path to icons
		/// </summary>
		internal static readonly string IconsPath = Path.Combine(ImagesPath, "Icons");

		/// <summary>
		/// Path to resources
		/// </summary>
		internal static readonly string ResourcesPath = Path.Combine(Application.StartupPath, "Resources");

		/// <summary>
		/// Path to first steps resources
		/// </summary>
		internal static readonly string ResourcesFirstStepPath = Path.Combine(ResourcesPath, "FirstSteps");

        /// <summary>
        /// If existing application logs are written to this file
        /// </summary>
        internal static readonly string UpdaterLogFilePath = Path.Combine(Path.Combine(Application.StartupPath, "UpdateLog"), "update.log");
    }
}
