using System;
using System.IO;
using System.Linq;
using ClientTestKit;
using Store = Torvivia.ServerStandIn.Store;
using Torvivia.WindowsClient;
using Torvivia.WindowsClient.TorviviaServiceReference;
using Xunit;
using static ClientContents.Tests.Session;
using static ClientTestKit.Kit;

namespace ClientContents.Tests
{
    /// <summary>A document made from a template, edited on the desktop, checked in and out again.</summary>
    [Collection("client")]
    public class TemplateContentTests
    {
        private readonly Session _s;

        public TemplateContentTests(Session session)
        {
            _s = session;
        }

        [Fact]
        public void ADocumentFromATemplateIsCheckedInWithItsEditAndCheckedOutWithItsFile()
        {
            var group = _s.NewGroup();
            var template = _s.NewDoc(group.Id, "Offer.txt", "Dear");
            lock (_s.Store.Sync)
            {
                template.Content.TemplateType = TemplateType.Group;
                template.Content.FileImportPath = Path.Combine(Client.Folder, "Offer.txt");
            }
            typeof(Cache.ContentTemplate).GetField("_cache", System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.NonPublic).SetValue(null, null);
            Ui.On<InputDialog>(d =>
            {
                d.TextBoxValue = "To Carl";
                Ui.Click(d, "okButton");
            });
            // The new file ends in the shell's editor (the host); Mono has no shell to hand it to.
            var shell = Record.Exception(() => Menu(group, ToolboxTab.Properties, "MenuItem.New", "Offer"));
            Assert.True(shell == null || shell is System.ComponentModel.Win32Exception, shell?.ToString());
            var path = Path.Combine(PersonalDesktop.AllContents.GetGroup(group.Id).FolderPath, "To Carl.txt");
            Store.Doc created;
            lock (_s.Store.Sync)
                created = _s.Store.DocsOf(group.Id).Single(d => d != template);

            // The user's edit, saved later than the copy was written; then the Desktop node's check-in.
            File.WriteAllText(path, "Dear Carl");
            File.SetLastWriteTime(path, DateTime.Now.AddSeconds(5));
            Ui.Run(() => RunMenu(PersonalDesktop.AllContents.GetGroup(group.Id), "MenuItem.CheckIn"));
            lock (_s.Store.Sync)
            {
                Assert.Equal(Guid.Empty, created.Content.CheckedOutById);
                Assert.Equal("Dear Carl", _s.Text(created));
            }
            Assert.False(File.Exists(path));

            // A new check-out writes the file to the desktop again.
            shell = Record.Exception(() => Menu(Item<TorviviaContent>(created.Content.Id), ToolboxTab.Properties, "MenuItem.Edit"));
            Assert.True(shell == null || shell is System.ComponentModel.Win32Exception, shell?.ToString());
            Assert.Equal(_s.Me, created.Content.CheckedOutById);
            Assert.Equal("Dear Carl", File.ReadAllText(path));
        }
    }
}
