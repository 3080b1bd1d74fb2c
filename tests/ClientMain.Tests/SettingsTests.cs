/*
 * Exercises the main window's settings, help and tools menus. The tests cover the settings toolbox
 * and its log clearing, the welcome dialog, the repair and developer modes, the printer menus and
 * logging after a clear. Each test clicks the window's private menu items on the UI thread and
 * checks client settings, log files, the registry or the toolbox. Tests that switch a global
 * setting or mode put it back in finally, because the window is shared with the other tests of the
 * collection.
 */
using System;
using System.IO;
using System.Linq;
using Microsoft.Win32;
using Torvivia.WindowsClient.TorviviaServiceReference;
using System.Windows.Forms;
using ClientTestKit;
using Torvivia.WindowsClient;
using Xunit;
using static ClientTestKit.Kit;

namespace ClientMain.Tests
{
    [Collection("client")]
    public class SettingsTests
    {
        private readonly MainWindow _main;

        public SettingsTests(MainWindow main)
        {
            _main = main;
        }

        [Fact]
        public void SettingsMenuShowsTheSettingsInTheToolboxWhoseSupportMenuClearsTheLogs()
        {
            // A folder with one log file is made so the delete item has something to remove.
            var old = Path.Combine(TorviviaClientSettings.LogsPath, "2000-01");
            Directory.CreateDirectory(old);
            File.WriteAllText(Path.Combine(old, "20000101.xml"), "<exceptions />");
            Ui.Run(() =>
            {
                Field<ToolStripMenuItem>(Window, "settingsMenuItem").PerformClick();
                // The settings menu shows the settings singleton itself in the toolbox.
                Assert.Same(CSettings.Instance, Window.Toolbox.Content);
                RunMenu(CSettings.Instance, "Settings.MenuItem.DeleteLogFiles");
            });
            Assert.False(Directory.Exists(old));
        }
    
        [Fact]
        public void HelpMenuShowsTheWelcomeDialogWhichRemembersDontShowAgainOnlyAtStartUp()
        {
            // The welcome dialog is allowed to show, and the finally block suppresses it again
            // afterward.
            TorviviaClientSettings.SupressFirstHelp = false;
            try
            {
                var dialog = Ui.Run(() =>
                {
                    Field<ToolStripMenuItem>(Window, "firstHelpMenuItem").PerformClick();
                    return Application.OpenForms.OfType<WelcomeDialog>().Single(f => f.Visible);
                });
                Ui.Run(() =>
                {
                    // The manual is the host's HTML Help (hh.exe), missing here: its failure is logged.
                    Ui.Click(dialog, "manualLinkLabel");
                    ((CheckBox)Ui.Find(dialog, "dontShowAgainCheckBox")).Checked = true;
                    Ui.Click(dialog, "closeButton");
                    Assert.False(dialog.Visible);
                });
                // Checking "don't show again" in a dialog opened from the help menu does not
                // change the setting.
                Assert.False(TorviviaClientSettings.SupressFirstHelp);
            }
            finally
            {
                TorviviaClientSettings.SupressFirstHelp = true;
            }
        }

        [Fact]
        public void RepairModeOffersToRepairAnEditorsDocumentAndDevModeShowsItsId()
        {
            var group = _main.NewGroup("Repair group");
            Guid id;
            lock (_main.StandIn.Store.Sync)
                id = _main.StandIn.Store.NewDoc(group.Id, "Broken.txt", _main.UserId).Content.Id;
            var doc = Ui.Run(() => (TorviviaContent)ServiceClient.TorviviaServiceClient.GetContentByIds(new GetContentByIdsArg(new[] { id })).Contents.Single());
            // The repair item is only listed among a document's property menus while repair mode
            // is on.
            bool Offered() => Ui.Run(() => ((IToolboxItem)doc).Menus(ToolboxTab.Properties, null).Any(m => m.Title == LorvoMex.ResourceStrings.Get("MenuItem.RepairContent")));
            // Developer mode adds the document's id as text in some property row.
            bool IdShown() => Ui.Run(() => Field<ListView>(Field<ToolboxControl>(Window, "toolboxControl"), "lvProps").Items.Cast<ListViewItem>().Any(i => i.SubItems.Cast<ListViewItem.ListViewSubItem>().Any(s => s.Text == id.ToString())));

            Assert.False(Offered());
            Ui.Run(() => Window.Toolbox.Show(doc, null, false, ToolboxTab.Properties));
            Assert.False(IdShown());
            Ui.Run(() =>
            {
                Field<ToolStripMenuItem>(Window, "repairToolMenuItem").PerformClick();
                // Both items are toggled on here and toggled off in finally, so a failed assertion
                // cannot leave the modes on for later tests.
                Field<ToolStripMenuItem>(Window, "devModeMenuItem").PerformClick();
            });
            try
            {
                Assert.True(Offered(), "repair");
                Assert.True(IdShown(), "id");
                Ui.Run(() => RunMenu(doc, "MenuItem.RepairContent"));
            }
            finally
            {
                Ui.Run(() =>
                {
                    Field<ToolStripMenuItem>(Window, "repairToolMenuItem").PerformClick();
                    Field<ToolStripMenuItem>(Window, "devModeMenuItem").PerformClick();
                });
            }
            Assert.False(Offered());
        }

        [Fact]
        public void PrinterMenusReenableTheSetupPromptAndRestartThePrinterServiceAfterSettingItsFolder()
        {
            TorviviaClientSettings.SuppressPrinterSetup = true;
            Ui.OnMessage();
            Ui.Run(() => Field<ToolStripMenuItem>(Window, "activatePrinterInstallMessage").PerformClick());
            Assert.False(TorviviaClientSettings.SuppressPrinterSetup);
            Assert.Equal(new[] { LorvoMex.ResourceStrings.Get("MainForm.ActivatePrinterInstall") }, Ui.Messages);

            // The key is removed first so the value checked below is written by this run. The
            // false argument means a missing key throws nothing.
            Registry.CurrentUser.DeleteSubKeyTree(@"SOFTWARE\torvivia", false);
            // The printer's Windows service is the host's: here the restart stops at its lookup.
            Ui.Run(() => Assert.ThrowsAny<Exception>(() => Field<ToolStripMenuItem>(Window, "restartPrinterService").PerformClick()));
            using (var key = Registry.CurrentUser.OpenSubKey(@"SOFTWARE\torvivia\PrinterDriver"))
                Assert.Equal(1, key.GetValue("TIFF: Enabled"));
        }

        [Fact]
        public void LogsDeletedThroughTheSupportMenuStayDeletedWhenTheNextErrorIsLogged()
        {
            // Reads every log file. A file that is still being written and cannot be read counts
            // as empty, and the next spin tries again.
            string Logs() => string.Concat(Directory.GetFiles(TorviviaClientSettings.LogsPath, "*.xml", SearchOption.AllDirectories)
                .Select(f => { try { return File.ReadAllText(f); } catch (IOException) { return ""; } }));
            // Making the exception is enough to log it; SpinUntil gives false after 10 seconds
            // without the text.
            new Torvivia.ClientExceptions.TorviviaClientException("Logged before deleting");
            Assert.True(System.Threading.SpinWait.SpinUntil(() => Logs().Contains("Logged before deleting"), 10000));
            Ui.Run(() =>
            {
                Field<ToolStripMenuItem>(Window, "settingsMenuItem").PerformClick();
                RunMenu(CSettings.Instance, "Settings.MenuItem.DeleteLogFiles");
            });
            new Torvivia.ClientExceptions.TorviviaClientException("Logged after deleting");
            Assert.True(System.Threading.SpinWait.SpinUntil(() => Logs().Contains("Logged after deleting"), 10000));
            // Logging after the clear must not bring back the entry deleted before it.
            Assert.DoesNotContain("Logged before deleting", Logs());
        }
    }
}
