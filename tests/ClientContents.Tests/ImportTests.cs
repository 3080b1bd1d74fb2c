using System.IO;
using System.Linq;
using ClientTestKit;
using Torvivia.WindowsClient;
using Xunit;

namespace ClientContents.Tests
{
    [Collection("client")]
    public class ImportTests
    {
        private readonly Session _s;

        public ImportTests(Session session)
        {
            _s = session;
        }

        [Fact]
        public void ImportFilesFromTheGroupsNewMenu()
        {
            var group = _s.NewGroup();
            var file = _s.NewFile("report.txt", "hello world");
            Ui.OnFile(file);
            Session.Menu(group, ToolboxTab.Properties, "MenuItem.New", "MenuItem.ImportFiles");
            Session.AwaitImport(file);
            var doc = _s.Store.DocsOf(group.Id).Single();
            Assert.Equal("report.txt", _s.Store.NameOf(doc.Content.Id));
            Assert.Equal("hello world", _s.Text(doc));
        }
    }
}
