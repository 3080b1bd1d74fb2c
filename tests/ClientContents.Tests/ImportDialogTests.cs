using System.Linq;
using ClientTestKit;
using Torvivia.WindowsClient;
using Torvivia.WindowsClient.TorviviaServiceReference;
using Xunit;

namespace ClientContents.Tests
{
    /// <summary>The forms the import shows from a thread of its own.</summary>
    [Collection("client")]
    public class ImportDialogTests
    {
        private readonly Session _s;

        public ImportDialogTests(Session session)
        {
            _s = session;
        }

        [Fact]
        public void TheNameClashDialogIsShownOnTheUiThreadAndDisposedOnceAnswered()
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
            Kit.WaitFor(() => (dialog = System.Windows.Forms.Application.OpenForms.OfType<InputDialog>().FirstOrDefault(d => d.Created)) != null);
            // Shown on the UI thread: Mono's X11 driver and libgdiplus share their state between the threads that show windows.
            Assert.False(Ui.Run(() => dialog.InvokeRequired));
            Ui.Run(() => Ui.Click(dialog, "okButton"));
            _s.WaitFor(() => _s.Store.DocsOf(group.Id).Count(d => d.Files.Count > 0) == 2);
            // Not left to Mono's finalizer, which would relayout it from the finalizer thread.
            Kit.WaitFor(() => dialog.IsDisposed);
        }
    }
}
