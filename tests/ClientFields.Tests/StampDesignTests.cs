/*
 * Tests the stamp design tab in the toolbox. A stamp's visual design is removed, added again,
 * placed by a click on the positioning grid and saved. A second test checks which action tabs and
 * menus appear without the server's licence or the user's export right. NewStamp creates a stamp
 * without a stamp magnet through AddStamp, waits until the group lists it and returns the client's
 * object for it.
 */
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ClientTestKit;
using GarleVia;
using Torvivia.WindowsClient;
using Torvivia.WindowsClient.TorviviaServiceReference;
using Xunit;
using ZALVITRO.FormsUtilities.Controls;
using static ClientTestKit.Kit;

namespace ClientFields.Tests
{
    [Collection("client")]
    public class StampDesignTests
    {
        private readonly FieldsWindow _main;

        public StampDesignTests(FieldsWindow main)
        {
            _main = main;
        }

        private static ToolboxControl Toolbox => Field<ToolboxControl>(Program.MainForm.Toolbox, "_toolboxControl");

        private TorviviaStamp NewStamp(string name)
        {
            Ui.On<StampInputDialog>(d =>
            {
                d.TextBoxValue = name;
                ((CheckBox)Ui.Find(d, "stampMagnetCheckBox")).Checked = false;
                Ui.Click(d, "okButton");
            });
            Ui.Run(() => RunMenu(new StampsOfGroup(_main.GroupId), "MenuItem.AddStamp"), 60);
            // The stamp appears in the group only after the creation has finished, so the test
            // polls for it before Single is used.
            WaitFor(() => GroupControl.GetStamps(_main.GroupId).Any(s => s.Name == name));
            return Ui.Run(() => GroupControl.GetStamps(_main.GroupId).Single(s => s.Name == name));
        }

        [Fact]
        public void VisualStampIsRemovedDesignedAtItsGridPositionAndSaved()
        {
            var stamp = NewStamp("Designed");
            Ui.Run(() =>
            {
                Program.MainForm.Toolbox.Show(stamp, null, false, ToolboxTab.StampDesign);
                RunMenu(stamp, "MenuItem.Stamp.RemoveVisualStamp", ToolboxTab.StampDesign);
                // A mark the client's handling of the removal's message clears (it and the creation's message come up to 10 s later).
                stamp.TemporaryVisualStampDef = new TorviviaVisualStampDef();
            }, 60);
            // Waiting until the mark is cleared and VisualStampDefExists is false ensures the
            // removal's message was handled before the store is checked.
            WaitFor(() => stamp.TemporaryVisualStampDef == null && !stamp.VisualStampDefExists);
            lock (_main.Store.Sync)
                Assert.False(_main.Store.VisualStampDefs.ContainsKey(stamp.Id));

            Ui.Run(() =>
            {
                RunMenu(stamp, "MenuItem.Stamp.AddVisualStamp", ToolboxTab.StampDesign);
                // The user clicks the grid's cell of column 3, row 5.
                var grid = Field<GridPositionControl>(Toolbox, "visualStampPositioningControl");
                // Clicks the middle of cell (3, 5), counted from 0: x is width × 7 / (2 × columns)
                // and y is height × 11 / (2 × rows). With 10 columns over 200 pixels, for example,
                // x = 1400 / 20 = 70, which lies inside column 3's range of 60 to 80.
                Call(grid, "OnMouseClick", new MouseEventArgs(MouseButtons.Left, 1, grid.ClientSize.Width * 7 / (2 * grid.GridColumns),
                    grid.ClientSize.Height * 11 / (2 * grid.GridRows), 0));
                RunMenu(stamp, "MenuItem.Stamp.SaveVisualStampDesign", ToolboxTab.StampDesign);
            }, 60);
            lock (_main.Store.Sync)
            {
                var design = _main.Store.VisualStampDefs[stamp.Id];
                Assert.Equal(new Point(3, 5), new Point(design.VisualStampPositioningColumn, design.VisualStampPositioningRow));
                // The saved design's first row shows the stamp's name as its text.
                Assert.Equal("Designed", ((TorviviaVisualStampSingleColumnRowDef)design.VisualStampRowDefs[0]).Text);
            }
            // Saved: leaving the stamp asks nothing.
            Assert.True(Ui.Run(() => stamp.Close(), 10));
        }

        [Fact]
        public void StampActionsAreRefusedWithoutTheServersLicenceAndExportActionsWithoutTheExportRight()
        {
            var stamp = NewStamp("Acted");
            var pages = Ui.Run(() =>
            {
                Program.MainForm.Toolbox.Show(stamp, null, false, ToolboxTab.Properties);
                return Field<TabControl>(Toolbox, "toolboxTabs").TabPages.Cast<TabPage>().ToArray();
            });
            // Server info grants no stamp actions here, so the Actions tab must be missing while
            // the design tab is still offered.
            Assert.False(Program.ServerInfo.StampActions);
            Assert.Contains(Field<TabPage>(Toolbox, "tabStampDesign"), pages);
            Assert.DoesNotContain(Field<TabPage>(Toolbox, "tabActions"), pages);

            Assert.False(Ui.Run(() => Contacts.Me.ExportStampAction));
            // The AddAction submenu is read from the stamp's own Actions-tab menus. Without the
            // export right, only URL and email actions are offered, in that order.
            var offered = Ui.Run(() => ((IToolboxItem)stamp).Menus(ToolboxTab.Actions, null).Single(m => m.Title == LorvoMex.ResourceStrings.Get("MenuItem.AddAction")).SubMenus.Select(m => m.Title).ToArray());
            Assert.Equal(new[] { "MenuItem.Action.AddUrlAction", "MenuItem.Action.AddEmailAction" }.Select(LorvoMex.ResourceStrings.Get), offered);
            // Its action, reached otherwise, opens no dialog either.
            Ui.Run(() => Call(stamp, "AddExportAction", stamp), 10);
        }
    }
}
