using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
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
        public void TheNameClashDialogAndTheProgressWindowsOfAnImportAreOnTheUiThread()
        {
            var group = _s.NewGroup();
            lock (_s.Store.Sync)
                _s.Store.Groups[group.Id].ImportBehaviour = ExistingFilenameImportBehaviour.GenerateNonExistingFilename;
            Ui.Run(() => Groups.Instance.GetGroups(true));
            _s.NewDoc(group.Id, "alpha.txt", "first");
            var file = _s.NewFile("alpha.txt", "second");
            // Whether each progress window the UI thread sees belongs to another thread, and whether
            // a click on its cancel button's far corner reaches the button (no panel above it, none cutting it off).
            var progressOfOtherThreads = new List<bool>();
            var cancelReached = new List<bool>();
            EventHandler idle = (s, e) =>
            {
                foreach (var f in Application.OpenForms.OfType<ProgressDialogForm>().Where(f => f.IsHandleCreated).ToList())
                    lock (progressOfOtherThreads)
                    {
                        progressOfOtherThreads.Add(f.InvokeRequired);
                        var cancel = f.InvokeRequired || !f.Visible ? null : f.CancelButton as Control;
                        if (cancel != null)
                            cancelReached.Add(At(f, cancel.PointToScreen(new Point(cancel.Width - 2, cancel.Height - 2))) == cancel);
                    }
            };
            Ui.Run(() => Application.Idle += idle);
            Ui.OnFile(file);
            Session.Menu(group, ToolboxTab.Properties, "MenuItem.New", "MenuItem.ImportFiles");
            InputDialog dialog = null;
            Kit.WaitFor(() => (dialog = Application.OpenForms.OfType<InputDialog>().FirstOrDefault(d => d.Created)) != null);
            // Shown on the UI thread: Mono's X11 driver and libgdiplus share their state between the threads that show windows.
            Assert.False(Ui.Run(() => dialog.InvokeRequired));
            Ui.Run(() => Ui.Click(dialog, "okButton"));
            _s.WaitFor(() => _s.Store.DocsOf(group.Id).Count(d => d.Files.Count > 0) == 2);
            // Not left to Mono's finalizer, which would relayout it from the finalizer thread.
            Kit.WaitFor(() => dialog.IsDisposed);
            Ui.Run(() => Application.Idle -= idle);
            lock (progressOfOtherThreads)
            {
                Assert.Equal(new[] { false }, progressOfOtherThreads.Distinct());
                Assert.Equal(new[] { true }, cancelReached.Distinct());
            }
        }

        /// <summary>The control a mouse click at the screen point reaches: the topmost visible one there.</summary>
        private static Control At(Control control, Point screen)
        {
            var child = control.GetChildAtPoint(control.PointToClient(screen), GetChildAtPointSkip.Invisible);
            return child == null ? control : At(child, screen);
        }
    }
}
