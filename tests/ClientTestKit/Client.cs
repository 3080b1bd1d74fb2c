using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Torvivia.WindowsClient;
using ZALVITRO.TSLogging;

namespace ClientTestKit
{
    /// <summary>
    /// The client of the tests' process, started as Program.Main starts it. Its settings, logs and
    /// desktop live in a folder of this test run (HOME, XDG_CONFIG_HOME, XDG_DATA_HOME point there
    /// before the client first reads them). The client's state is static: a test project runs its
    /// tests one at a time ([assembly: CollectionBehavior(DisableTestParallelization = true)]).
    /// </summary>
    public static class Client
    {
        public static readonly string Folder = Path.Combine(Path.GetTempPath(), "ClientTestKit", Guid.NewGuid().ToString("N"));

        private static bool _started;

        static Client()
        {
            Environment.SetEnvironmentVariable("HOME", Folder);
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", Path.Combine(Folder, "config"));
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", Path.Combine(Folder, "data"));
            Directory.CreateDirectory(Folder);
            EventHandler delete = (s, e) => { try { Directory.Delete(Folder, true); } catch (Exception) { } };
            // Not at the test domain's unload: the client's threads may still write their logs there.
            AppDomain.CurrentDomain.ProcessExit += delete;
        }

        /// <summary>
        /// Program.Main's start up to the logon (once per test run): splash, client settings, logger,
        /// local settings, desktop folder, resource strings.
        /// </summary>
        public static void Start()
        {
            if (_started)
                return;
            _started = true;
            // The client's folder is Application.StartupPath, which is the test runner's here: its
            // paths are moved to the folder of the client's assembly.
            var folder = Path.GetDirectoryName(typeof(Program).Assembly.Location);
            foreach (var field in typeof(AppGlobal).GetFields(BindingFlags.Static | BindingFlags.NonPublic))
                if (field.GetValue(null) is string path && path.StartsWith(Application.StartupPath))
                    field.SetValue(null, folder + path.Substring(Application.StartupPath.Length));
            Ui.Run(() =>
            {
                Set("IntroForm", new IntroForm());
                Program.IntroForm.Show();
                TorviviaClientSettings.Load();
                Set("Logger", TSLogger.Get(TorviviaClientSettings.LogsPath));
                Torvivia.ClientExceptions.TorviviaClientException.Logger = Program.Logger;
                TorviviaLocalSettings.Load();
                // Program.Main takes the personal folder, which Mono reads from HOME only once, at its start:
                // the desktop folder of this run is its own.
                Set("DesktopPath", Path.Combine(Folder, "torvivia"));
                typeof(Program).GetMethod("InitResources", BindingFlags.Static | BindingFlags.NonPublic).Invoke(null, new object[] { true });
            });
        }

        private static void Set(string property, object value) =>
            typeof(Program).GetProperty(property, BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, value);
    }
}
