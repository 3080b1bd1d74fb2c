using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using ClientTestKit;
using Torvivia.WindowsClient;
using Xunit;
using Program = Torvivia.WindowsClient.Program;
using static ClientTestKit.Kit;

namespace ClientStamps.Tests
{
    public partial class ViewTests
    {
        [Fact]
        public void EachFullTextWindowIsDisposedOnItsOwnThreadOnceClosed()
        {
            var doc = NewDoc("indexed twice.txt", Encoding.UTF8.GetBytes("words of the index"));
            var content = Item(doc.Content.Id);
            Ui.Run(() => Program.MainForm.Toolbox.Show(content));
            for (var round = 0; round < 3; round++)
            {
                // Ctrl+Alt+V, as the user opens the window again and again.
                Ui.Run(() => Call(Program.MainForm, "MainFormKeyDown", Program.MainForm, new KeyEventArgs(Keys.V | Keys.Control | Keys.Alt)));
                FullTextDialog dialog = null;
                WaitFor(() =>
                {
                    lock (typeof(FullTextDialog).GetField("Sync", Any).GetValue(null))
                        return (dialog = ((Dictionary<Guid, FullTextDialog>)typeof(FullTextDialog).GetField("Dialogs", Any).GetValue(null)).TryGetValue(doc.Content.Id, out var f) ? f : null) != null;
                });
                dialog.Invoke((MethodInvoker)dialog.Close);
                // Not left to Mono's finalizer, which would relayout it from the finalizer thread.
                WaitFor(() => dialog.IsDisposed);
            }
        }
    }
}
