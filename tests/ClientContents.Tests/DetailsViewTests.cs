using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using ClientTestKit;
using Torvivia.WindowsClient;
using Torvivia.WindowsClient.TorviviaServiceReference;
using Xunit;
using static ClientContents.Tests.Session;
using static ClientTestKit.Kit;

namespace ClientContents.Tests
{
    /// <summary>The mouse on a row of a group's Details view, as the user's buttons reach the grid.</summary>
    [Collection("client")]
    public class DetailsViewTests
    {
        private const int LeftDown = 0x201, LeftUp = 0x202, LeftDoubleClick = 0x203, RightDown = 0x204, RightUp = 0x205;
        private readonly Session _s;

        public DetailsViewTests(Session session)
        {
            _s = session;
        }

        /// <summary>Sends the mouse message to the grid's window as Mono's X11 driver sends a button's press or release.</summary>
        private static void Send(Control grid, int message, int buttons, Point at)
        {
            var forms = typeof(Control).Assembly;
            var msg = forms.GetType("System.Windows.Forms.Msg");
            forms.GetType("System.Windows.Forms.XplatUI").GetMethod("SendMessage", BindingFlags.Static | BindingFlags.NonPublic, null, new[] { typeof(IntPtr), msg, typeof(IntPtr), typeof(IntPtr) }, null)
                .Invoke(null, new[] { grid.Handle, Enum.ToObject(msg, message), (object)(IntPtr)buttons, (IntPtr)((at.Y << 16) | at.X) });
        }

        [Fact]
        public void ARightClickOnARowAfterItsOpeningShowsItsMenuAndOpensNothing()
        {
            var group = _s.NewGroup();
            var doc = _s.NewDoc(group.Id, "note.txt", "a note");
            lock (_s.Store.Sync)
                doc.Content.FileImportPath = Path.Combine(Client.Folder, "note.txt");
            var control = Open(group);
            Ui.Run(() => RunMenu(new GroupView(group.Id, Guid.Empty), "GroupControl.ViewMenu.Details"));
            var list = Field<LanbeVo.DataView>(control, "contentDataView");
            var grid = Field<DataGridView>(list, "_grid");
            WaitFor(() => list.GetRowById(TorviviaContent.GetRowId(doc.Content.Id)) != null && grid.Visible && grid.RowCount == 1);
            var row = Ui.Run(() =>
            {
                var cell = grid.GetCellDisplayRectangle(0, 0, false);
                return new Point(cell.X + cell.Width / 2, cell.Y + cell.Height / 2);
            });
            // A double-click opens the document: the shell has no program for it here, and its
            // error goes to the client's error box.
            Assert.IsType<Win32Exception>(Record.Exception(() => Ui.Run(() =>
            {
                Send(grid, LeftDown, 1, row);
                Send(grid, LeftUp, 0, row);
                Send(grid, LeftDoubleClick, 1, row);
                Send(grid, LeftUp, 0, row);
            })));
            // A right-click then shows the row's menu; an opening would fail as above.
            var menu = Field<ContextMenuStrip>(control, "contentListViewContextMenu");
            Ui.Run(() =>
            {
                Send(grid, RightDown, 2, row);
                Send(grid, RightUp, 0, row);
            });
            Assert.True(Ui.Run(() => menu.Visible));
            Ui.Run(() => menu.Close());
        }
    }
}
