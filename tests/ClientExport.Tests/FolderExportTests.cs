/*
 * Checks that exporting a rule-based folder writes only the documents its rule selects, and that
 * exporting the parent group writes them again under the folder's own subdirectory. A folder whose
 * condition matches the term "invoice" is made in a new group with three documents. One lambda
 * runs Send To, Export for whichever target directory and toolbox item it is given, and fills the
 * export dialog the same way each time.
 */
using System;
using System.IO;
using ClientTestKit;
using Torvivia.WindowsClient;
using Torvivia.WindowsClient.TorviviaServiceReference;
using Xunit;
using static ClientTestKit.Kit;

namespace ClientExport.Tests
{
    public partial class ExportTests
    {
        [Fact]
        public void ExportOfAFolderWritesTheDocumentsItsRuleSelects()
        {
            var group = NewGroup("Ruled");
            TorviviaMagnet folder;
            // The store is changed only while holding Store.Sync.
            lock (Store.Sync)
                folder = Store.NewMagnet(group.Id, Guid.Empty, "Invoices", new ContainsAnyStringCondition { Id = Guid.NewGuid(), Terms = new[] { "invoice" } }, _me);
            NewDoc(group.Id, "invoice1.txt", "first");
            NewDoc(group.Id, "invoice2.txt", "second");
            NewDoc(group.Id, "note.txt", "root file");
            Action<string, IToolboxItem> export = (target, item) =>
            {
                var run = Menu(item, ToolboxTab.Properties, "MenuItem.SendTo", "MenuItem.Export");
                Ui.On<ExportDialog>(dialog =>
                {
                    dialog.ExportPath = target;
                    dialog.Version = new ExportDialog.SettingVersion(ExportDialog.SettingVersion.Version.Current);
                    // With the folder structure based on magnets, the rule's folder becomes a
                    // subdirectory named after it, which is where the asserts below look.
                    dialog.FolderStructure = new ExportDialog.SettingFolderStructure(ExportDialog.SettingFolderStructure.FolderStructure.BasedOnMagnets);
                    dialog.Properties = new ExportDialog.SettingProperties(ExportDialog.SettingProperties.Properties.None);
                    Ui.Click(dialog, "okButton");
                });
                Ui.Run(run);
            };

            var folderTarget = NewFolder("folder-export");
            export(folderTarget, Item<TorviviaMagnet>(folder.Id));
            Assert.Empty(Ui.Messages);
            Assert.Equal("first", File.ReadAllText(Path.Combine(folderTarget, "Invoices", "invoice1.txt")));
            Assert.Equal("second", File.ReadAllText(Path.Combine(folderTarget, "Invoices", "invoice2.txt")));

            var groupTarget = NewFolder("ruled-export");
            export(groupTarget, Item<TorviviaGroup>(group.Id));
            // Only note.txt stays at the group's top level, while both invoice documents appear
            // under Ruled\Invoices and nowhere else in Ruled.
            Assert.Equal(new[] { Path.Combine(groupTarget, "Ruled", "note.txt") }, Directory.GetFiles(Path.Combine(groupTarget, "Ruled")));
            Assert.Equal(2, Directory.GetFiles(Path.Combine(groupTarget, "Ruled", "Invoices")).Length);
        }
    }
}
