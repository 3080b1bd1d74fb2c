using System;
using System.IO;
using System.Windows.Forms;
using ClientTestKit;
using Torvivia.WindowsClient;
using Xunit;
using static ClientMain.Tests.MainWindow;

namespace ClientMain.Tests
{
    [Collection("client")]
    public class SettingsTests
    {
        [Fact]
        public void SettingsMenuShowsTheSettingsInTheToolboxWhoseSupportMenuClearsTheLogs()
        {
            var old = Path.Combine(TorviviaClientSettings.LogsPath, "2000-01");
            Directory.CreateDirectory(old);
            File.WriteAllText(Path.Combine(old, "20000101.xml"), "<exceptions />");
            Ui.Run(() =>
            {
                Field<ToolStripMenuItem>(Window, "settingsMenuItem").PerformClick();
                Assert.Same(CSettings.Instance, Window.Toolbox.Content);
                RunMenu(CSettings.Instance, "Settings.MenuItem.DeleteLogFiles");
            });
            Assert.False(Directory.Exists(old));
        }
    }
}
