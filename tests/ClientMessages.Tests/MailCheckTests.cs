using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using ClientTestKit;
using Torvivia.WindowsClient;
using Xunit;
using static ClientTestKit.Kit;

namespace ClientMessages.Tests
{
    /// <summary>G10: the check of the user's own mail account and the toolbox's check-error banner.</summary>
    [Collection("client")]
    public class MailCheckTests
    {
        private readonly MainWindow _main;

        public MailCheckTests(MainWindow main)
        {
            _main = main;
        }

        private static IEnumerable<Control> Descendants(Control control) =>
            control.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(Descendants(c)));

        [Fact]
        public void AfterAGoodCheckTheReopenedProfileShowsNoCheckError()
        {
            var server = new System.Net.Sockets.TcpListener(System.Net.IPAddress.Loopback, 0);
            server.Start();
            var port = ((System.Net.IPEndPoint)server.LocalEndpoint).Port;
            var toolbox = Field<ToolboxControl>(Window, "toolboxControl");
            var profile = Field<ToolStripMenuItem>(Window, "userProfileMenuItem");
            Ui.On<InputDialog>(d =>
            {
                var boxes = Descendants(d).OfType<TextBox>().Where(b => b.Visible).ToArray();
                boxes.OfType<LanbeVo.LongTextBox>().Single().Value = port;
                foreach (var box in boxes.Where(b => !(b is LanbeVo.LongTextBox)))
                {
                    box.Text = box.UseSystemPasswordChar ? "secret" : "127.0.0.1";
                    Call(box, "OnLostFocus", EventArgs.Empty);
                }
                Ui.Click(d, "okButton");
            });
            try
            {
                // The account is set in the profile's mail tab, then checked from its menu.
                Ui.Run(() =>
                {
                    profile.PerformClick();
                    Window.Toolbox.Show(Contacts.Me, null, false, ToolboxTab.UserEmailSettings);
                    Field<ListView>(toolbox, "userEmailListView").Items[0].Selected = true;
                    Call(toolbox, "UserEmailListViewMouseDoubleClick", null, null);
                });
                WaitFor(() => Contacts.Me.EmailSettings.EmailServer == "127.0.0.1");
                Ui.OnMessage();
                Ui.Run(() =>
                {
                    RunMenu(Contacts.Me, "MenuItem.CheckUserEmailSettings", ToolboxTab.UserEmailSettings);
                    for (var end = DateTime.Now.AddSeconds(20); Ui.Messages.Count == 0 && DateTime.Now < end;)
                        Application.DoEvents();
                });
                Assert.Equal(new[] { LorvoMex.ResourceStrings.Get("ErrorCheckingUserEmailSettings.Successfully") }, Ui.Messages);
            }
            finally
            {
                server.Stop();
            }
            // Another item, then the profile again from the user menu.
            WaitFor(() =>
            {
                Window.Toolbox.Show(Groups.Instance);
                profile.PerformClick();
                return Window.Toolbox.ContentId == Contacts.Me.Id && !Field<Panel>(toolbox, "errorPanel").Visible;
            }, 15);
        }
    }
}
