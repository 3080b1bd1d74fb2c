using System.Linq;
using ClientTestKit;
using Torvivia.WindowsClient;
using Torvivia.WindowsClient.TorviviaServiceReference;
using Xunit;

namespace ClientContents.Tests
{
    /// <summary>The forms the import shows on a thread of its own.</summary>
    [Collection("client")]
    public class ImportDialogTests
    {
        private readonly Session _s;

        public ImportDialogTests(Session session)
        {
            _s = session;
        }

        [Fact]
        public void TheNameClashDialogIsDisposedOnTheImportsThreadOnceAnswered()
        {
            var group = _s.NewGroup();
            lock (_s.Store.Sync)
                _s.Store.Groups[group.Id].ImportBehaviour = ExistingFilenameImportBehaviour.GenerateNonExistingFilename;
            Ui.Run(() => Groups.Instance.GetGroups(true));
            _s.NewDoc(group.Id, "alpha.txt", "first");
            var file = _s.NewFile("alpha.txt", "second");
            Ui.OnFile(file);
            Session.Menu(group, ToolboxTab.Properties, "MenuItem.New", "MenuItem.ImportFiles");
            InputDialog dialog = null;
            Ui.On<InputDialog>(d => Ui.Click(dialog = d, "okButton"));
            Ui.Run(() =>
            {
                for (var i = 0; i < 12000 && _s.Store.DocsOf(group.Id).Count(d => d.Files.Count > 0) < 2; i++)
                {
                    System.Windows.Forms.Application.DoEvents();
                    System.Threading.Thread.Sleep(10);
                }
            });
            Assert.NotNull(dialog);
            // Not left to Mono's finalizer, which would relayout it from the finalizer thread.
            Kit.WaitFor(() => dialog.IsDisposed);
        }
    }
}
