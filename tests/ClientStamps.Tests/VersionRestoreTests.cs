/*
 * Checks that restoring version 1 of a document gives a new version whose file length and creation
 * and change dates are those of version 1. Between the two, a longer edit of the desktop copy is
 * checked in as version 2.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using ClientTestKit;
using Torvivia.WindowsClient;
using Torvivia.WindowsClient.TorviviaServiceReference;
using Xunit;
using Program = Torvivia.WindowsClient.Program;
using static ClientTestKit.Kit;

namespace ClientStamps.Tests
{
    public partial class ViewTests
    {
        [Fact]
        public void ARestoredVersionHasTheFileSizeAndDatesOfTheVersionRestored()
        {
            var doc = NewDoc("agenda.txt", Encoding.UTF8.GetBytes("short"));
            // The dates are set under the Store's lock, like every change to the server's data.
            // Version 1's length is 5, the UTF-8 byte count of "short".
            lock (Store.Sync)
                doc.Content.FileCreateDate = doc.Content.FileChangeDate = new DateTime(2020, 1, 2, 3, 4, 5);
            // Version 2: the user's edit of the desktop copy, checked in from its row on the Desktop.
            // The copy opens in the program the shell names for it: the host (Mono's shell has none here).
            var shell = Record.Exception(() => Ui.Run(Menu(Item(doc.Content.Id), "MenuItem.Edit")));
            // Either no exception or a Win32Exception from starting the shell program is accepted,
            // since only the copy written to the group folder matters here.
            Assert.True(shell == null || shell is System.ComponentModel.Win32Exception, shell?.ToString());
            var path = Path.Combine(Ui.Run(() => PersonalDesktop.AllContents.GetGroup(_group.Id).FolderPath), "agenda.txt");
            File.WriteAllText(path, "a much longer text");
            // Moving the write time five seconds ahead makes the copy's change time differ from
            // the one it was fetched with.
            File.SetLastWriteTime(path, DateTime.Now.AddSeconds(5));
            // The Desktop list fills on its own. WaitFor polls until the document's row is there,
            // so the Single on the next line finds it.
            WaitFor(() => PersonalDesktop.AllContents.Content.Any(c => c.Id == doc.Content.Id));
            Ui.Run(() => RunMenu((IToolboxItem)PersonalDesktop.AllContents.Content.Single(c => c.Id == doc.Content.Id), "MenuItem.CheckIn"));
            Assert.Equal(2, doc.Content.FileVersion);

            var content = Item(doc.Content.Id);
            var toolbox = Field<ToolboxControl>(Program.MainForm, "toolboxControl");
            Ui.Run(() => Program.MainForm.Toolbox.Show(content, selectedTab: ToolboxTab.Versions));
            var first = Ui.Run(() => (TorviviaContent)Call(toolbox, "ToContentVersion", content, 1));
            var restore = Ui.Run(() => ((IToolboxItem)first).Menus(ToolboxTab.Versions, null)).Single(m => m.Title == "MenuItem.RestoreVersion");
            Ui.Run(() => restore.MenuAction(first));

            var restored = Item(doc.Content.Id);
            Assert.Equal(3, restored.FileVersion);
            Assert.Equal("short", Store.Text(doc));
            // Expected are length 5 from "short" and both 2020 dates, not the edited copy's 18
            // bytes. All three are compared as one array, so a failure shows them together.
            Assert.Equal(new object[] { 5L, new DateTime(2020, 1, 2, 3, 4, 5), new DateTime(2020, 1, 2, 3, 4, 5) }, new object[] { restored.FileLength, restored.FileCreateDate, restored.FileChangeDate });
        }
    }
}
