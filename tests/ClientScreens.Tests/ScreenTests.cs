using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Security.Cryptography;
using System.ServiceModel;
using System.Text;
using System.Windows.Forms;
using Torvivia.InitLib.TorviviaInitServiceReference;
using Torvivia.WindowsClient;
using Torvivia.WindowsClient.TorviviaServiceReference;
using Xunit;
using ContentType = GarleVia.ContentType;

namespace ClientScreens.Tests
{
    public class ScreenTests
    {
        private const BindingFlags Any = BindingFlags.Static | BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public;
        private static readonly Assembly Client = typeof(TreeDesignerControl).Assembly;

        private static Type ClientType(string name) => Client.GetType("Torvivia.WindowsClient." + name, true);

        private static object Static(string type, string member) =>
            ClientType(type).GetField(member, Any)?.GetValue(null) ?? ClientType(type).GetProperty(member, Any).GetValue(null);

        // The server's init service (key exchange) and Basic service (server description).
        [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single)]
        private sealed class Server : ITorviviaInitService, ITorviviaBasicService
        {
            internal readonly string Key = new RSACryptoServiceProvider().ToXmlString(false);

            public InitValue Get(InitArg arg)
            {
                var rsa = new RSACryptoServiceProvider();
                rsa.FromXmlString(Encoding.UTF8.GetString(arg.Data));
                var bytes = Encoding.UTF8.GetBytes(Key);
                var chunks = new List<byte[]>();
                for (var i = 0; i < bytes.Length; i += 86)
                    chunks.Add(rsa.Encrypt(bytes.Skip(i).Take(86).ToArray(), true));
                return new InitValue { Data = chunks.ToArray() };
            }

            public TorviviaServiceInfoResponse TorviviaServiceInfo() => new TorviviaServiceInfoResponse
            {
                ServiceVersion = new TorviviaServiceVersion(12, 21),
                ServerType = TorviviaServerType.Network,
                EmailRegistrationEnabled = true,
                WebLinksEnabled = true,
                EMailAttachmentBlackList = new[] { "exe" },
            };

            public GetServerInfoResponse GetServerInfo(GetServerInfoArg arg) => new GetServerInfoResponse
            {
                Result = GetServerInfoResult.Successfully,
                ServerInfo = new TorviviaServerInfo { AuthType = AuthenticationType.Username },
            };

            public string GetMaintenanceMessage() => null;
            public long GetServerTimeUTC() => DateTime.UtcNow.Ticks;
            public int GetMaxUploadSize() => 0;
            public CreateNewUserResponse CreateNewUser(CreateNewUserArg arg) => throw new NotSupportedException();
            public ResetPasswordResponse ResetPassword(ResetPasswordArg arg) => throw new NotSupportedException();
            public GetProductChangesResponse GetProductChanges(GetProductChangesArg arg) => throw new NotSupportedException();
            public GetAutoUpdaterResponse GetAutoUpdater(GetAutoUpdaterArg arg) => throw new NotSupportedException();
            public GetWindowsClientResponse GetWindowsClient(GetWindowsClientArg arg) => throw new NotSupportedException();
            public SetClientInstanceResponse SetClientInstance(SetClientInstanceArg arg) => throw new NotSupportedException();
            public GetPrinterDriverResponse GetPrinterDriver(GetPrinterDriverArg arg) => throw new NotSupportedException();
            public GetAutoUpdaterGuiResponse GetAutoUpdaterGui(GetAutoUpdaterGuiArg arg) => throw new NotSupportedException();
            public GetContentToWebLinkResponse GetContentToWebLink(GetContentToWebLinkArg arg) => throw new NotSupportedException();
            public LoadStreamToDownloadTicketResponse LoadStreamToDownloadTicket(LoadStreamToDownloadTicketArg arg) => throw new NotSupportedException();
            public PingResponse Ping(PingArg arg) => throw new NotSupportedException();
            public TorviviaCaptcha GetCaptcha() => throw new NotSupportedException();
        }

        [Fact]
        public void ServerSelectionLearnsTheKeyAndTheServerDescription()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            var baseUri = new Uri("http://127.0.0.1:" + ((IPEndPoint)listener.LocalEndpoint).Port + "/torvivia/");
            listener.Stop();

            var server = new Server();
            var host = new ServiceHost(server, baseUri);
            host.AddServiceEndpoint(typeof(ITorviviaInitService), new BasicHttpBinding(), "TorviviaInitService.svc");
            host.AddServiceEndpoint(typeof(ITorviviaBasicService), new WSHttpBinding(SecurityMode.None), "TorviviaService.svc/Basic");
            host.Open();
            try
            {
                ClientType("TorviviaClientSettings").GetMethod("Load", Any).Invoke(null, null);
                ClientType("TorviviaClientSettings").GetProperty("ServiceBaseUrl", Any).SetValue(null, baseUri.AbsoluteUri);

                // The first call connects to the server used last without showing the dialog.
                using (var selectServer = (Form)Activator.CreateInstance(ClientType("SelectServer"), true))
                {
                    var showDialog = selectServer.GetType().GetMethod("ShowDialog", Any, null, new[] { typeof(IWin32Window), typeof(bool) }, null);
                    Assert.Equal(DialogResult.OK, showDialog.Invoke(selectServer, new object[] { null, true }));
                }

                Assert.Equal(server.Key, Static("Program", "ServiceKey"));
                Assert.Equal(AuthenticationType.Username, ((TorviviaServerInfo)Static("Program", "ServerInfo")).AuthType);
                Assert.Equal(TorviviaServerType.Network, Static("Program", "ServerType"));
                Assert.True((bool)Static("Program", "EmailRegistrationEnabled"));
                Assert.True((bool)Static("Program", "WebLinksEnabled"));
                Assert.Equal(new[] { "exe" }, Static("Program", "EMailAttachmentBlackList"));
            }
            finally
            {
                host.Close();
            }
        }

        [Fact]
        public void ConditionEditorGivesBackTheConditionsItShowsAndKeepsTheOnesItCannotEdit()
        {
            var text = new SingleLineTextPropDef { Id = Guid.NewGuid(), Caption = "Subject", ContentType = ContentType.Content };
            var amount = new LongPropDef { Id = Guid.NewGuid(), Caption = "Amount", ContentType = ContentType.Content };
            var fields = new PropertyDefinition[] { text, amount };
            Func<Condition, object> editor = condition => Activator.CreateInstance(ClientType("RootConditionControl"), Any, null,
                new object[] { 600, fields, ContentType.Content, condition, null, true, Guid.Empty }, null);
            Func<object, Condition> read = root => (Condition)root.GetType().GetMethod("ToCondition").Invoke(root, new object[] { false });

            var back = (ConditionGroup)read(editor(new ConditionGroup
            {
                Operator = LogicalOperator.Or,
                SubConditions = new Condition[]
                {
                    new ContainsAnyStringCondition { FieldIds = new[] { new SearchFieldId(text.Id, ContentType.Content) }, Terms = new[] { "invoice", "bill" } },
                    new ComparingLongCondition { FieldIds = new[] { new SearchFieldId(amount.Id, ContentType.Content) }, Operator = ValueComparingOperator.GreaterThan, Value = 500000 },
                    new TypeCondition(),
                }
            }));
            Assert.Equal(LogicalOperator.Or, back.Operator);
            var contains = Assert.IsType<ContainsAnyStringCondition>(back.SubConditions[0]);
            Assert.Equal(new[] { "invoice", "bill" }, contains.Terms);
            Assert.Equal(text.Id, Assert.Single(contains.FieldIds).FieldId);
            var comparing = Assert.IsType<ComparingLongCondition>(back.SubConditions[1]);
            Assert.Equal(ValueComparingOperator.GreaterThan, comparing.Operator);
            Assert.Equal(500000, comparing.Value);
            Assert.IsType<TypeCondition>(back.SubConditions[2]);

            // A new condition searches all text fields; without a term there is none.
            Assert.Null(read(editor(null)));
        }

        [Fact]
        public void SelectionValuesEditorBuildsTheTreeOfValues()
        {
            var selectionValue = new SelectionValue(new SelectionPropDef { Name = "Colour" });
            using (var form = new Form())
            {
                selectionValue.Control.Dock = DockStyle.Fill;
                form.Controls.Add(selectionValue.Control);
                var root = selectionValue.TreeDesigner;
                var red = new TreeDesignerSelectionValue("Red", Guid.NewGuid(), false) { MainDesignerControl = root };
                var blue = new TreeDesignerSelectionValue("Blue", Guid.NewGuid(), true) { MainDesignerControl = root };
                root.AddRow(red);
                root.AddRow(blue);
                form.Show();
                Application.DoEvents();

                // A new entry below "Blue", moved one level down: it becomes a value under "Blue".
                blue.Selected = true;
                root.MenuControl.AddVerticalButton();
                Application.DoEvents();
                root.SelectedControl.MoveControl(false, false, false, true);
                Application.DoEvents();

                var getNodes = typeof(PropDefProperty).GetNestedType("SelValNode", BindingFlags.NonPublic).GetMethod("GetSelectionValueNodes");
                var nodes = (SelectionValueNode[])getNodes.Invoke(null, new object[] { root, null });
                Assert.Equal(new[] { "Red", "Blue" }, nodes.Select(n => n.Value));
                Assert.Single(nodes[1].Nodes);
                Assert.Equal(new[] { blue.Id }, selectionValue.CheckedItemsChildNodes.Keys);
            }
        }
    }
}
