/*
 * Works in two modes. The first call to ShowDialog tries the stored address silently through
 * Connect and opens the form only when that fails. The form itself lets the user pick or delete a
 * stored server, or enter a name and address, and then tries Connect. Connect is the shared path:
 * it gets a key, stores the address, resets the service clients, copies service and server info
 * into Program and compares versions. From that it decides between OK, an update run that ends the
 * client, or failure. The server list, selected name and base address all live in
 * TorviviaClientSettings.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using LanbeVo;
using LorvoMex;
using Torvivia.InitLib;
using Torvivia.WindowsClient.TorviviaServiceReference;
using ZALVITRO.FormsUtilities;
using ZALVITRO.FormsUtilities.Controls;
using ZALVITRO.Utilities;

namespace Torvivia.WindowsClient
{
    /// <summary>
    /// Picks the torvivia server and connects to it: the init service's key exchange sets
    /// <see cref="Program.ServiceKey"/>, then the Basic service's server description fills
    /// <see cref="Program.ServerInfo"/> and the other server flags of <see cref="Program"/>. A client
    /// older than the one the server offers is offered the update.
    /// </summary>
    internal sealed class SelectServer : TorviviaClientForm
    {
        /// <summary>
        /// Address of the last used server when connecting to it without the dialog failed.
        /// </summary>
        private string _failedUrl;

        public SelectServer()
        {
            InitializeComponent();
        }

        /// <summary>
        /// On the first call the last used server is connected without showing the dialog; the
        /// dialog shows only when that fails, no server was used yet, or the user asked to switch
        /// the server (later calls).
        /// </summary>
        internal DialogResult ShowDialog(IWin32Window owner, bool firstCall)
        {
            var url = TorviviaClientSettings.ServiceBaseUrl;
            Uri baseUri;
            // An empty or unparsable stored address skips the silent attempt, so the dialog opens
            // without a failure message.
            if (firstCall && !url.IsNullOrEmpty() && TorviviaServiceUrl.TryParseServiceUrl(url, out baseUri))
            {
                var result = Connect(owner, baseUri);
                // OK and Cancel are final and are returned without showing the form. Only None
                // falls through to the dialog.
                if (result != DialogResult.None)
                    return result;
                // Kept for the Shown handler, which reports the failed address once the dialog is
                // visible.
                _failedUrl = baseUri.AbsoluteUri;
            }

            // Calls the form's standard ShowDialog. Its result is whatever ConnectButtonClick or
            // the cancel button sets.
            return ShowDialog(owner);
        }

        #region Resources

        /// <summary>
        /// Overwrites the default texts from InitializeComponent with resource strings and sets the
        /// button and server images.
        /// </summary>
        protected override void SetResources()
        {
            Text = ResourceStrings.Get("SelectServer.Title");
            headlineLabel.Text = ResourceStrings.Get("SelectServer.Headline");
            infoLabel.Text = ResourceStrings.Get("SelectServer.Info");
            nameLabel.Text = ResourceStrings.Get("SelectServer.ServerName");
            urlLabel.Text = ResourceStrings.Get("SelectServer.ServerUrl");
            deleteButton.Text = ResourceStrings.Get("SelectServer.Delete");
            connectButton.Text = ResourceStrings.Get("ButtonText.Connect");
            cancelButton.Text = ResourceStrings.Get("ButtonText.Cancel");
            connectButton.Image = Images16.Ok.Image;
            cancelButton.Image = Images16.Cancel.Image;
            serverPicture.Image = Images32.Server.Image;
        }

        #endregion

        #region Server list

        private void SelectServerLoad(object sender, EventArgs e)
        {
            // Null when no stored server is selected.
            var name = TorviviaClientSettings.SelectedTorviviaServerName;
            FillServers(name);
            // An address used last that is no known server is offered as it is.
            var url = TorviviaClientSettings.ServiceBaseUrl;
            if (name == null && !url.IsNullOrEmpty())
            {
                // Clears the selection FillServers made. When a server had been selected, this
                // raises SelectedIndexChanged, which finds no server and disables Delete before
                // the address is written.
                serverComboBox.SelectedIndex = -1;
                urlTextBox.Text = url;
            }
        }

        private void SelectServerShown(object sender, EventArgs e)
        {
            // Shown fires only after the form is visible, so the message appears over the open
            // dialog.
            if (_failedUrl != null)
                TorviviaMessageBox.ShowFormated(this, "SelectServer.ConnectionFailed", MessageBoxIcon.Exclamation, _failedUrl);
        }

        private void FillServers(string selectedName)
        {
            var servers = TorviviaClientSettings.TorviviaServers;
            serverComboBox.Items.Clear();
            // Only the names are added, so the combo box's items and SelectedItem are strings. The
            // handlers match them back to servers by name.
            serverComboBox.Items.AddRange(servers.Select(s => (object)s.Name).ToArray());

            // Falls back to the first stored server when the name is null or unknown. For example,
            // name "B" with stored servers "A" and "C" selects "A".
            var selected = Array.Find(servers, s => s.Name == selectedName) ?? servers.FirstOrDefault();
            if (selected != null)
                serverComboBox.SelectedItem = selected.Name;
            else
                urlTextBox.Text = string.Empty;
        }

        private void ServerComboBoxSelectedIndexChanged(object sender, EventArgs e)
        {
            // A selection that matches no stored server leaves the address field as it is.
            var server = Array.Find(TorviviaClientSettings.TorviviaServers, s => s.Name == (string)serverComboBox.SelectedItem);
            if (server != null)
                urlTextBox.Text = server.Url.AbsoluteUri;
            // Delete stays disabled unless a stored server is selected and its name is confirmed
            // in the settings.
            deleteButton.Enabled = server != null && TorviviaClientSettings.ContainsTorviviaServerName(server.Name);
        }

        private void DeleteButtonClick(object sender, EventArgs e)
        {
            // SelectedItem is null for a name that was only typed, so only a chosen list entry can
            // be deleted.
            var name = (string)serverComboBox.SelectedItem;
            if (name == null ||
                TorviviaMessageBox.ShowFormatedQuestion(this, "SelectServer.QuestionDelete", name) != DialogResult.Yes)
                return;

            TorviviaClientSettings.DeleteTorviviaServerId(TorviviaClientSettings.GetTorviviaServerIdByName(name));
            // Refilled with no name, so the first remaining server is selected, or the address is
            // cleared when none is left.
            FillServers(null);
        }

        #endregion

        #region Connecting

        private void ConnectButtonClick(object sender, EventArgs e)
        {
            // ToServiceUri returns null for empty or unusable text. The user is told, and the
            // address field gets the focus back.
            var baseUri = ToServiceUri(urlTextBox.Text.Trim());
            if (baseUri == null)
            {
                TorviviaMessageBox.ShowInfo(this, "SelectServer.InvalidUrl", MessageBoxIcon.Exclamation);
                urlTextBox.Focus();
                return;
            }

            // Without a name the host names the server; a known name takes the entered address.
            var name = serverComboBox.Text.Trim();
            if (name.Length == 0)
                name = baseUri.Host;
            // The entry is added or updated before connecting, so the address is saved even when
            // the connection then fails.
            var server = TorviviaClientSettings.GetTorviviaServerIdByName(name);
            if (server == null)
                TorviviaClientSettings.AddTorviviaServerId(new TorviviaServerId(name, baseUri));
            else
                server.Url = baseUri;

            DialogResult result;
            // Connect makes network calls, so the wait cursor shows until it returns.
            using (new WaitCursor(this))
                result = Connect(this, baseUri);

            // None keeps the dialog open for another attempt. OK or Cancel becomes the dialog
            // result and closes the modal form.
            if (result == DialogResult.None)
                TorviviaMessageBox.ShowFormated(this, "SelectServer.ConnectionFailed", MessageBoxIcon.Exclamation, baseUri.AbsoluteUri);
            else
                DialogResult = result;
        }

        /// <summary>
        /// A bare server name gets the default service address (TorviviaServiceUrl's suffix); the
        /// result always ends with '/', since the service addresses are appended to it.
        /// </summary>
        private static Uri ToServiceUri(string text)
        {
            // Empty text gives null.
            if (text.Length == 0)
                return null;
            Uri uri;
            // Text with no scheme is taken as a server name. For example, "host" and "host/" both
            // reach TorviviaServiceUrl as "host".
            if (text.IndexOf("://", StringComparison.Ordinal) < 0)
            {
                try
                {
                    return new TorviviaServiceUrl(text.TrimEnd('/')).ServiceUrl;
                }
                catch (UriFormatException)
                {
                    // An unusable name gives null instead of throwing.
                    return null;
                }
            }
            if (!TorviviaServiceUrl.TryParseServiceUrl(text.EndsWith("/") ? text : text + "/", out uri))
                return null;
            return uri.Scheme == Uri.UriSchemeHttp || uri.Scheme == Uri.UriSchemeHttps ? uri : null;
        }

        /// <summary>
        /// Connects to the server at baseUri. Returns OK when connected, Cancel when the client
        /// has to end (an update is installed or a required update was refused) and None when the
        /// server could not be reached or is not compatible.
        /// </summary>
        private static DialogResult Connect(IWin32Window owner, Uri baseUri)
        {
            bool useDefaultWebProxy;
            // A null key stops the attempt before anything is stored or reset.
            var key = Tool.GetKey(baseUri, out useDefaultWebProxy);
            if (key == null)
                return DialogResult.None;

            // The address and key are stored before the server info is read, so they stay set even
            // when a later step returns None.
            TorviviaClientSettings.ServiceBaseUrl = baseUri.AbsoluteUri;
            Program.ServiceKey = key;
            Program.UseDefaultWebproxy = useDefaultWebProxy;
            // The clients are bound to the former address and key.
            BasicServiceClient.ResetBasicServiceClient();
            ServiceClient.ResetServiceClient();

            TorviviaServiceInfoResponse serviceInfo;
            GetServerInfoResponse serverInfo;
            try
            {
                serviceInfo = BasicServiceClient.TorviviaBasicServiceClient.TorviviaServiceInfo();
                serverInfo = BasicServiceClient.TorviviaBasicServiceClient.GetServerInfo(new GetServerInfoArg());
            }
            catch (Exception exception)
            {
                // A thread abort is passed on. Any other error is logged and the basic client is
                // reset, and the result is None.
                if (exception is System.Threading.ThreadAbortException)
                    throw;
                new ClientExceptions.LogMessage("Error: reading the server info of " + baseUri.AbsoluteUri + " failed: " + exception.Message);
                BasicServiceClient.ResetBasicServiceClient();
                return DialogResult.None;
            }

            // A failed result or a missing server description counts the same as an unreachable
            // server.
            if (serverInfo.Result != GetServerInfoResult.Successfully || serverInfo.ServerInfo == null)
                return DialogResult.None;

            // The Program settings are written only after both calls succeeded.
            Program.ServerInfo = serverInfo.ServerInfo;

            Program.ServerType = serviceInfo.ServerType;
            Program.EmailRegistrationEnabled = serviceInfo.EmailRegistrationEnabled;
            Program.WebLinksEnabled = serviceInfo.WebLinksEnabled;
            Program.PromotionCodesExists = serviceInfo.PromotionCodesExists;
            Program.EMailAttachmentBlackList = serviceInfo.EMailAttachmentBlackList;
            Program.EMailAttachmentWhiteList = serviceInfo.EMailAttachmentWhiteList;

            // A server speaking another service version can only be used with the client it
            // offers.
            var mustUpdate = !serviceInfo.ServiceVersion.Equals(TorviviaService.ExpectedTorviviaServiceVersion);
            var offered = serviceInfo.AvailableClientVersion;
            // Example: an offered 2.3.10 against a running 2.3.9 is newer, so the update form
            // shows. An offered 2.3.9 or no offer at all skips it.
            if (offered == null || !IsNewer(offered, Program.Version))
            {
                if (!mustUpdate)
                    return DialogResult.OK;
                // With no newer client on offer, a server with another service version cannot be
                // used at all.
                TorviviaMessageBox.ShowError(owner, "SelectServer.IncompatibleServer");
                return DialogResult.None;
            }

            // The form receives whether the update is required, together with the offered version.
            using (var autoUpdateForm = new AutoUpdateForm(mustUpdate, offered))
            {
                if (autoUpdateForm.ShowDialog(owner) == DialogResult.OK)
                {
                    // Accepting starts the updater and returns Cancel, so the client ends while
                    // the update runs.
                    StartUpdater();
                    return DialogResult.Cancel;
                }
            }
            // Refusing a required update also ends the client. Refusing an optional one keeps the
            // connection.
            return mustUpdate ? DialogResult.Cancel : DialogResult.OK;
        }

        /// <summary>
        /// Compares Major, Minor and Build in that order, and the first part that differs decides.
        /// Equal versions are not newer. Example: 3.0.0 against 2.9.99 is newer by Major alone.
        /// </summary>
        private static bool IsNewer(ProductVersion version, ProductVersion than)
        {
            if (version.Major != than.Major)
                return version.Major > than.Major;
            if (version.Minor != than.Minor)
                return version.Minor > than.Minor;
            return version.Build > than.Build;
        }

        /// <summary>
        /// The update window follows the updater's status file and starts the client again once
        /// the update is done; the client ends meanwhile.
        /// </summary>
        private static void StartUpdater()
        {
            try
            {
                // The updater is given the log file path, so its folder is created before the
                // updater starts.
                Directory.CreateDirectory(Path.GetDirectoryName(AppGlobal.UpdaterLogFilePath));
                // Passes the log file path and this executable's path, each quoted so that a path
                // with spaces stays a single argument.
                Process.Start(Path.Combine(Application.StartupPath, "Torvivia.UpdaterGui.exe"),
                              "\"" + AppGlobal.UpdaterLogFilePath + "\" \"" + Application.ExecutablePath + "\"");
            }
            catch (Exception exception)
            {
                if (exception is System.Threading.ThreadAbortException)
                    throw;
                // Failures are handed to TorviviaClientException rather than thrown. Connect still
                // returns Cancel after this.
                new ClientExceptions.TorviviaClientException(exception, true);
            }
        }

        #endregion

        #region Designer Created Code

        /// <summary>
        /// Creates, places and wires the controls. buttonPanel lives only as a local, held by
        /// controlsPanel's control collection, while the others are fields the handlers use. The
        /// Load and Shown handlers are attached at the end.
        /// </summary>
        private void InitializeComponent()
        {
            serverPicture = new PictureBox();
            headlineLabel = new FlexLabel();
            infoLabel = new WrapLabel();
            nameLabel = new SolidLabel();
            serverComboBox = new ComboBox();
            urlLabel = new SolidLabel();
            urlTextBox = new TextBox();
            deleteButton = new TorviviaButton();
            connectButton = new TorviviaButton();
            cancelButton = new TorviviaButton();
            TableLayoutPanel buttonPanel = new TableLayoutPanel();

            controlsPanel.SuspendLayout();
            buttonPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(serverPicture)).BeginInit();
            SuspendLayout();

            controlsPanel.Controls.Add(serverPicture);
            controlsPanel.Controls.Add(headlineLabel);
            controlsPanel.Controls.Add(infoLabel);
            controlsPanel.Controls.Add(nameLabel);
            controlsPanel.Controls.Add(serverComboBox);
            controlsPanel.Controls.Add(deleteButton);
            controlsPanel.Controls.Add(urlLabel);
            controlsPanel.Controls.Add(urlTextBox);
            controlsPanel.Controls.Add(buttonPanel);
            controlsPanel.Size = new System.Drawing.Size(460, 280);
            // 
            // serverPicture
            // 
            serverPicture.Location = new System.Drawing.Point(20, 20);
            serverPicture.Name = "serverPicture";
            serverPicture.Size = new System.Drawing.Size(32, 32);
            serverPicture.TabStop = false;
            // 
            // headlineLabel
            // 
            headlineLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            headlineLabel.Location = new System.Drawing.Point(64, 20);
            headlineLabel.Name = "headlineLabel";
            headlineLabel.Size = new System.Drawing.Size(376, 16);
            headlineLabel.Text = "torvivia Server";
            // 
            // infoLabel
            // 
            infoLabel.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            infoLabel.Location = new System.Drawing.Point(64, 42);
            infoLabel.Name = "infoLabel";
            infoLabel.Size = new System.Drawing.Size(376, 40);
            // 
            // nameLabel
            // 
            nameLabel.AutoSize = true;
            nameLabel.Location = new System.Drawing.Point(64, 95);
            nameLabel.Name = "nameLabel";
            nameLabel.Text = "Name";
            // 
            // serverComboBox
            // 
            serverComboBox.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            serverComboBox.FormattingEnabled = true;
            serverComboBox.Location = new System.Drawing.Point(64, 113);
            serverComboBox.Name = "serverComboBox";
            serverComboBox.Size = new System.Drawing.Size(250, 21);
            serverComboBox.TabIndex = 0;
            serverComboBox.SelectedIndexChanged += ServerComboBoxSelectedIndexChanged;
            // 
            // deleteButton
            // 
            deleteButton.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            deleteButton.Location = new System.Drawing.Point(326, 110);
            deleteButton.Name = "deleteButton";
            deleteButton.TabIndex = 1;
            deleteButton.Text = "  Entfernen";
            deleteButton.Width = 114;
            deleteButton.Click += DeleteButtonClick;
            // 
            // urlLabel
            // 
            urlLabel.AutoSize = true;
            urlLabel.Location = new System.Drawing.Point(64, 147);
            urlLabel.Name = "urlLabel";
            urlLabel.Text = "Adresse";
            // 
            // urlTextBox
            // 
            urlTextBox.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            urlTextBox.Location = new System.Drawing.Point(64, 165);
            urlTextBox.Name = "urlTextBox";
            urlTextBox.Size = new System.Drawing.Size(376, 21);
            urlTextBox.TabIndex = 2;
            // 
            // buttonPanel
            // 
            buttonPanel.AutoSize = true;
            buttonPanel.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            buttonPanel.ColumnCount = 3;
            buttonPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            buttonPanel.ColumnStyles.Add(new ColumnStyle());
            buttonPanel.ColumnStyles.Add(new ColumnStyle());
            buttonPanel.Controls.Add(connectButton, 1, 0);
            buttonPanel.Controls.Add(cancelButton, 2, 0);
            buttonPanel.Dock = DockStyle.Bottom;
            buttonPanel.Location = new System.Drawing.Point(0, 220);
            buttonPanel.Name = "buttonPanel";
            buttonPanel.RowCount = 1;
            buttonPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            buttonPanel.Size = new System.Drawing.Size(460, 60);
            buttonPanel.TabIndex = 3;
            // 
            // connectButton
            // 
            connectButton.Anchor = AnchorStyles.Left;
            connectButton.Margin = new Padding(20, 5, 20, 20);
            connectButton.Name = "connectButton";
            connectButton.TabIndex = 0;
            connectButton.Text = "  Verbinden";
            connectButton.Width = 114;
            connectButton.Click += ConnectButtonClick;
            // 
            // cancelButton
            // 
            cancelButton.Anchor = AnchorStyles.Left;
            cancelButton.DialogResult = DialogResult.Cancel;
            cancelButton.Name = "cancelButton";
            cancelButton.TabIndex = 1;
            cancelButton.Text = "  Abbrechen";
            cancelButton.Width = 113;
            // 
            // SelectServer
            // 
            AcceptButton = connectButton;
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            CancelButton = cancelButton;
            ClientSize = new System.Drawing.Size(470, 315);
            Maximizable = false;
            MaximizeBox = false;
            Name = "SelectServer";
            Resizable = false;
            StartPosition = FormStartPosition.CenterScreen;
            Text = "torvivia Server";
            Load += SelectServerLoad;
            Shown += SelectServerShown;

            controlsPanel.ResumeLayout(false);
            controlsPanel.PerformLayout();
            buttonPanel.ResumeLayout(false);
            buttonPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(serverPicture)).EndInit();
            ResumeLayout(false);
        }

        #endregion

        #region Designer Created Fields

        /// <summary>
        /// Designer fields assigned in InitializeComponent. serverComboBox, urlTextBox and
        /// deleteButton are also read and written by the list and connect handlers.
        /// </summary>
        private PictureBox serverPicture;
        private FlexLabel headlineLabel;
        private WrapLabel infoLabel;
        private SolidLabel nameLabel;
        private ComboBox serverComboBox;
        private SolidLabel urlLabel;
        private TextBox urlTextBox;
        private TorviviaButton deleteButton;
        private TorviviaButton connectButton;
        private TorviviaButton cancelButton;

        #endregion
    }
}
