/*
 * A Windows Forms dialog that edits a UrlStampAction in place. On load it fills the fields from
 * the given action and lets the chosen execution mode show or hide the response-parameter field.
 * On OK it validates the input, writes the values back into that same action object and sets
 * DialogResult.OK. The Test button builds a name=value query string from the parameter designer,
 * sends a GET or POST to the entered URL, and shows either the response text or the exception
 * message. Parameter rows come from a StampActionDesigner, which is given the property definitions
 * for the group id before it receives any parameters.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Net;
using System.Windows.Forms;
using LanbeVo;
using LorvoMex;
using Torvivia.WindowsClient.TorviviaServiceReference;
using ZALVITRO.Utilities;

namespace Torvivia.WindowsClient
{
    public class ActionDialog : TorviviaClientForm
    {
        /// <summary>
        /// Group id that is passed to the designer's LoadPropDefs when the dialog loads.
        /// </summary>
        private readonly Guid _groupId;

       
        /// <summary>
        /// Combo box item that wraps an execution mode. ToString gives the localized display text,
        /// and the load code also uses that text to find the item again by exact match.
        /// </summary>
        private class ExecutingTypeProperty
        {
            public readonly UrlExecutionMode CurrentValue;

            public ExecutingTypeProperty(UrlExecutionMode v)
            {
                CurrentValue = v;
            }

            public override string ToString()
            {
                // The resource key is the prefix plus the enum name, e.g.
                // "ActionDialog.ExecutingType.WaitAndSee".
                return ResourceStrings.Get("ActionDialog.ExecutingType."+ CurrentValue);
            }
        }

        /// <summary>
        /// The action being edited. OK writes into this same instance, so the caller sees the edits
        /// through its own reference.
        /// </summary>
        private UrlStampAction UrlAction { get; set; }

        public ActionDialog(UrlStampAction urlAction, Guid groupId)
        {
            InitializeComponent();
            UrlAction = urlAction;
            _groupId = groupId;
        }

        private void ExportDialogLoad(object sender, EventArgs e)
        {
            okButton.Image = Images16.Ok.Image;
            cancelButton.Image = Images16.Cancel.Image;
         
            comboExecutingType.Items.Add(new ExecutingTypeProperty(UrlExecutionMode.FireAndForget));
            comboExecutingType.Items.Add(new ExecutingTypeProperty(UrlExecutionMode.WaitAndSee));
            comboExecutingType.Items.Add(new ExecutingTypeProperty(UrlExecutionMode.WaitAndUseResult));
            // Index 0 is FireAndForget, so a new action starts in that mode with the response
            // field still hidden, as the designer sets it.
            comboExecutingType.SelectedIndex = 0;
            // The handler is attached after the first SelectedIndex assignment, so that assignment
            // does not fire it. The later selection of an existing action's mode does fire it when
            // the index changes; a FireAndForget action stays at index 0 and the field stays
            // hidden.
            comboExecutingType.SelectedValueChanged += (s, vce) =>
            {
                var value = comboExecutingType.SelectedItem as ExecutingTypeProperty;
                if (value == null)
                    return;
                // The label and text box show only for modes that read the response.
                lblResponseParameter.Visible = txtResponseParameter.Visible = value.CurrentValue != UrlExecutionMode.FireAndForget;
            };

            stampActionDesigner.LoadPropDefs(_groupId);

            if (UrlAction != null)
            {
                txtDescription.Text = UrlAction.Description;
                txtUrl.Text = UrlAction.Url;
                radioGet.Checked = UrlAction.UrlRequestMethod == UrlRequestMethod.Get;
                radioPost.Checked = UrlAction.UrlRequestMethod == UrlRequestMethod.Post;
                // The item is found by its localized text. If no item matches, FindStringExact
                // returns -1, which clears the selection, and CheckData then reports the execution
                // type as missing.
                comboExecutingType.SelectedIndex = comboExecutingType.FindStringExact(new ExecutingTypeProperty(UrlAction.UrlExecutionMode).ToString());

                // One text box holds two different fields depending on the mode: SuccessParameters
                // for WaitAndSee and GetErrorMessageXPath for WaitAndUseResult. For FireAndForget
                // it stays empty.
                switch (UrlAction.UrlExecutionMode)
                {
                    case UrlExecutionMode.WaitAndSee:
                        txtResponseParameter.Text = UrlAction.SuccessParameters;
                        break;
                    case UrlExecutionMode.WaitAndUseResult:
                        txtResponseParameter.Text = UrlAction.GetErrorMessageXPath;
                        break;
                }

                stampActionDesigner.ProvideParams(UrlAction.Parameters);

                
            }
            else
            {

                stampActionDesigner.ProvideParams(null);
            }
        }

        /// <summary>
        /// Supplies localized texts for the title, labels and buttons from ResourceStrings.
        /// </summary>
        protected override void SetResources()
        {
            Text = ResourceStrings.Get("ActionDialog.Title");
            okButton.Text = ResourceStrings.Get("ButtonText.Ok");
            cancelButton.Text = ResourceStrings.Get("ButtonText.Cancel");
            lblDescription.Text = ResourceStrings.Get("ActionDialog.Description");
            lblExecutingType.Text = ResourceStrings.Get("ActionDialog.ExecutionType");
            lblParameter.Text = ResourceStrings.Get("ActionDialog.Parameter");
            lblResponseParameter.Text = ResourceStrings.Get("ActionDialog.SuccessParameter");
            lblUrl.Text = ResourceStrings.Get("ActionDialog.URL");
            buttonTest.Text = ResourceStrings.Get("ActionDialog.Test");
            lblGetPost.Text = ResourceStrings.Get("ActionDialog.RequestMethod");
        }

     

        /// <summary>
        /// Checks the input in a fixed order, shows the message for the first failure and returns
        /// false. A response parameter is required only for the two waiting modes, and
        /// WaitAndUseResult must also pass IsValidXPath. Both failures use the same message key.
        /// </summary>
        private bool CheckData()
        {
            if (string.IsNullOrWhiteSpace(txtDescription.Text))
            {
                TorviviaMessageBox.ShowInfo("ActionDialog.DescriptionMissing", MessageBoxIcon.Asterisk);
                return false;
            }

            if (string.IsNullOrWhiteSpace(txtUrl.Text))
            {
                TorviviaMessageBox.ShowInfo("ActionDialog.UrlMissing", MessageBoxIcon.Asterisk);
                return false;
            }

            var executionType = comboExecutingType.SelectedItem as ExecutingTypeProperty;
            if (executionType == null)
            {
                TorviviaMessageBox.ShowInfo("ActionDialog.ExecutingTypeMissing", MessageBoxIcon.Asterisk);
                return false;
            }

            if (executionType.CurrentValue == UrlExecutionMode.WaitAndUseResult)
            {
                if (string.IsNullOrWhiteSpace(txtResponseParameter.Text) || !txtResponseParameter.Text.IsValidXPath())
                {
                    TorviviaMessageBox.ShowInfo("ActionDialog.SuccessParameterMissing", MessageBoxIcon.Asterisk);
                    return false;
                }
            }

            if (executionType.CurrentValue == UrlExecutionMode.WaitAndSee)
            {
                if (string.IsNullOrWhiteSpace(txtResponseParameter.Text))
                {
                    TorviviaMessageBox.ShowInfo("ActionDialog.SuccessParameterMissing", MessageBoxIcon.Asterisk);
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// A failed validation or duplicate name returns early, so the dialog stays open and the
        /// action is left unchanged.
        /// </summary>
        private void OkButtonClick(object sender, EventArgs e)
        {
            var executionType = comboExecutingType.SelectedItem as ExecutingTypeProperty;
            if (!CheckData() || executionType == null)
            {
                return;
            }

            var paraNames = new List<string>();
            var parameters = stampActionDesigner.GetParams();
            if (parameters.HasValues())
            {
                foreach (var urlStampActionParam in parameters)
                {
                    // List.Contains compares with ordinal, case-sensitive string equality, so "id"
                    // and "Id" both pass, but a second "id" is rejected.
                    if (paraNames.Contains(urlStampActionParam.Name))
                    {
                        TorviviaMessageBox.ShowInfo("ActionDialog.ParamNameExists", MessageBoxIcon.Asterisk);
                        return;
                    }
                    paraNames.Add(urlStampActionParam.Name);
                }
            }

            // Validation checked the untrimmed text for whitespace; the stored values are trimmed.
            UrlAction.Description = txtDescription.Text.Trim();
            UrlAction.Url = txtUrl.Text.Trim();
            UrlAction.UrlExecutionMode = executionType.CurrentValue;
            UrlAction.UrlRequestMethod = radioGet.Checked ? UrlRequestMethod.Get : UrlRequestMethod.Post;
            UrlAction.Parameters = parameters;

            // Only the field for the chosen mode is written. The other field keeps whatever value
            // the action already had.
            switch (executionType.CurrentValue)
            {
                case UrlExecutionMode.WaitAndSee:
                    UrlAction.SuccessParameters = txtResponseParameter.Text.Trim();
                    break;
                case UrlExecutionMode.WaitAndUseResult:
                    UrlAction.GetErrorMessageXPath = txtResponseParameter.Text.Trim();
                    break;
            }

            // Setting DialogResult on a modal form closes it.
            DialogResult = DialogResult.OK;
        }

        private void CancelButtonClick(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// Builds "name=value&amp;" for each parameter from the current, unsaved form contents. A
        /// value that still parses as a Guid after removing every '#' is sent as empty. For
        /// example, a=1 plus b holding a Guid gives "a=1&amp;b=&amp;". Values are not encoded one
        /// by one; the whole URL is escaped later with Uri.EscapeUriString.
        /// </summary>
        private void ButtonTestClick(object sender, EventArgs e)
        {
            string pars = string.Empty;
            var parameters = stampActionDesigner.GetParams();
            string url = txtUrl.Text;
            string result;


            if (parameters.HasValues())
            {
                foreach (var urlStampActionParam in parameters)
                {
                    Guid guid;
                    // When TryParse fails, guid is left as Guid.Empty, so ordinary values take the
                    // first branch.
                    Guid.TryParse(urlStampActionParam.Value.RemoveChar('#'), out guid);
                    if (guid.IsEmpty())
                    {
                        pars += urlStampActionParam.Name + '=' + urlStampActionParam.Value + '&';
                    }
                    else
                    {
                        pars += urlStampActionParam.Name + "=&"; 
                    }
                }
            }
           

            try
            {
                // For GET, the URL is the untrimmed text + '?' + pars, which keeps the trailing
                // '&'. With no parameters this yields "url?".
                result = radioGet.Checked ?
                    GetData(url + '?' + pars) :
                    PostData(url, pars);
                TorviviaMessageBox.Show(result);
            }
            catch(Exception ex)
            {
                // Any failure, including a WebException thrown by GetResponse, is shown only as
                // its message text.
                TorviviaMessageBox.ShowError(ex.Message);
            }
            
            
        }

        /// <summary>
        /// Sends pars as a form-urlencoded UTF-8 body. ContentLength is set before writing, and the
        /// request stream is closed before GetResponse. The reply is decoded with Encoding.Default,
        /// the system ANSI code page, unlike GetData. Returns null when there is no response
        /// stream.
        /// </summary>
        private static string PostData(string url, string parameters)
        {
            var webrequest = (HttpWebRequest)WebRequest.Create(Uri.EscapeUriString(url));
            webrequest.Method = "POST";
            var bytes = System.Text.Encoding.UTF8.GetBytes(parameters);
            webrequest.ContentType = "application/x-www-form-urlencoded";
            webrequest.ContentLength = bytes.Length;
            var os = webrequest.GetRequestStream();
            os.Write(bytes, 0, bytes.Length);
            os.Close();
            using (var webresponse = (HttpWebResponse)webrequest.GetResponse())
            {
                using (var dataStream = webresponse.GetResponseStream())
                {
                    if (dataStream != null)
                        using (StreamReader reader = new StreamReader(dataStream, System.Text.Encoding.Default))
                        {
                            return reader.ReadToEnd();
                        }
                }
            }
            return null;
        }

        private static string GetData(string url)
        {
            var webrequest = (HttpWebRequest)WebRequest.Create(Uri.EscapeUriString(url));
            // The GET request sends the current user's Windows credentials; PostData sets none.
            webrequest.Credentials = CredentialCache.DefaultCredentials;
            webrequest.Method = "GET";
            var response = webrequest.GetResponse();
            using (var dataStream = response.GetResponseStream())
            {
                if (dataStream != null)
                    using (StreamReader reader = new StreamReader(dataStream))
                    {
                        return reader.ReadToEnd();
                    } 
            }
            return null;
        }


        #region Designer
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private TorviviaButton cancelButton;
        private TorviviaButton okButton;
        private global::LanbeVo.SolidLabel lblDescription;
        private System.Windows.Forms.TextBox txtDescription;
        private System.Windows.Forms.TextBox txtUrl;
        private global::LanbeVo.SolidLabel lblUrl;
        private global::LanbeVo.SolidLabel lblExecutingType;
        private System.Windows.Forms.ComboBox comboExecutingType;
        private System.Windows.Forms.TextBox txtResponseParameter;
        private global::LanbeVo.SolidLabel lblResponseParameter;
        private System.Windows.Forms.RadioButton radioPost;
        private System.Windows.Forms.RadioButton radioGet;
        /// <summary>
        /// Grid of parameter rows. GetParams provides the list that both OK and Test use.
        /// </summary>
        private StampActionDesigner stampActionDesigner;
        private global::LanbeVo.SolidLabel lblParameter;
        private global::LanbeVo.SolidLabel lblGetPost;
        private TorviviaButton buttonTest;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Disposes the designer's component container before the base form cleanup.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        
        /// <summary>
        /// Designer layout. The input controls sit in the base class's controlsPanel, and OK and
        /// Cancel sit in an auto-sized table docked at the bottom. OK is the AcceptButton, so Enter
        /// runs OkButtonClick. Cancel is the CancelButton and carries DialogResult.Cancel.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ActionDialog));
            this.cancelButton = new LanbeVo.TorviviaButton();
            this.okButton = new LanbeVo.TorviviaButton();
            this.lblDescription = new LanbeVo.SolidLabel();
            this.txtDescription = new System.Windows.Forms.TextBox();
            this.txtUrl = new System.Windows.Forms.TextBox();
            this.lblUrl = new LanbeVo.SolidLabel();
            this.comboExecutingType = new System.Windows.Forms.ComboBox();
            this.lblExecutingType = new LanbeVo.SolidLabel();
            this.txtResponseParameter = new System.Windows.Forms.TextBox();
            this.lblResponseParameter = new LanbeVo.SolidLabel();
            this.lblGetPost = new LanbeVo.SolidLabel();
            this.stampActionDesigner = new StampActionDesigner();
            this.lblParameter = new LanbeVo.SolidLabel();
            this.radioGet = new System.Windows.Forms.RadioButton();
            this.radioPost = new System.Windows.Forms.RadioButton();
            this.buttonTest = new LanbeVo.TorviviaButton();
            System.Windows.Forms.TableLayoutPanel buttonPanel;
            buttonPanel = new System.Windows.Forms.TableLayoutPanel();
            this.controlsPanel.SuspendLayout();
            buttonPanel.SuspendLayout();
            this.SuspendLayout();         
            // 
            // controlsPanel
            // 
            this.controlsPanel.Controls.Add(this.buttonTest);
            this.controlsPanel.Controls.Add(this.radioPost);
            this.controlsPanel.Controls.Add(this.radioGet);
            this.controlsPanel.Controls.Add(this.stampActionDesigner);
            this.controlsPanel.Controls.Add(this.lblParameter);
            this.controlsPanel.Controls.Add(this.lblGetPost);
            this.controlsPanel.Controls.Add(this.txtResponseParameter);
            this.controlsPanel.Controls.Add(this.lblResponseParameter);
            this.controlsPanel.Controls.Add(this.lblExecutingType);
            this.controlsPanel.Controls.Add(this.comboExecutingType);
            this.controlsPanel.Controls.Add(this.txtUrl);
            this.controlsPanel.Controls.Add(this.lblUrl);
            this.controlsPanel.Controls.Add(this.txtDescription);
            this.controlsPanel.Controls.Add(this.lblDescription);
            this.controlsPanel.Controls.Add(buttonPanel);
            this.controlsPanel.Size = new System.Drawing.Size(540, 542);
            // 
            // buttonPanel
            // 
            buttonPanel.AutoSize = true;
            buttonPanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            buttonPanel.ColumnCount = 3;
            buttonPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            buttonPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            buttonPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            buttonPanel.Controls.Add(this.cancelButton, 2, 0);
            buttonPanel.Controls.Add(this.okButton, 1, 0);
            buttonPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            buttonPanel.Location = new System.Drawing.Point(0, 482);
            buttonPanel.Name = "buttonPanel";
            buttonPanel.RowCount = 1;
            buttonPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            buttonPanel.Size = new System.Drawing.Size(540, 60);
            buttonPanel.TabIndex = 7;
            // 
            // cancelButton
            // 
            this.cancelButton.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelButton.Image = ((System.Drawing.Image)(DefaultImage16.Cancel));
            this.cancelButton.Location = new System.Drawing.Point(407, 5);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.TabIndex = 1;
            this.cancelButton.Text = "  Abbrechen";
            this.cancelButton.Width = 113;
            this.cancelButton.Click += new System.EventHandler(this.CancelButtonClick);
            // 
            // okButton
            // 
            this.okButton.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.okButton.Image = ((System.Drawing.Image)(DefaultImage16.Ok));
            this.okButton.Location = new System.Drawing.Point(308, 5);
            this.okButton.Margin = new System.Windows.Forms.Padding(20, 5, 20, 20);
            this.okButton.Name = "okButton";
            this.okButton.TabIndex = 0;
            this.okButton.Text = "  Ok";
            this.okButton.Width = 74;
            this.okButton.Click += new System.EventHandler(this.OkButtonClick);
            // 
            // lblDescription
            // 
            this.lblDescription.AutoSize = true;
            this.lblDescription.Location = new System.Drawing.Point(25, 19);
            this.lblDescription.Name = "lblDescription";
            this.lblDescription.Size = new System.Drawing.Size(71, 13);
            this.lblDescription.TabIndex = 9;
            this.lblDescription.Text = "Beschreibung";
            // 
            // txtDescription
            // 
            this.txtDescription.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtDescription.Location = new System.Drawing.Point(28, 37);
            this.txtDescription.Name = "txtDescription";
            this.txtDescription.Size = new System.Drawing.Size(494, 21);
            this.txtDescription.TabIndex = 0;
            // 
            // txtUrl
            // 
            this.txtUrl.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtUrl.Location = new System.Drawing.Point(28, 85);
            this.txtUrl.Name = "txtUrl";
            this.txtUrl.Size = new System.Drawing.Size(420, 21);
            this.txtUrl.TabIndex = 1;
            // 
            // lblUrl
            // 
            this.lblUrl.AutoSize = true;
            this.lblUrl.Location = new System.Drawing.Point(25, 67);
            this.lblUrl.Name = "lblUrl";
            this.lblUrl.Size = new System.Drawing.Size(26, 13);
            this.lblUrl.TabIndex = 11;
            this.lblUrl.Text = "URL";
            // 
            // comboExecutingType
            // 
            this.comboExecutingType.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.comboExecutingType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboExecutingType.FormattingEnabled = true;
            this.comboExecutingType.Location = new System.Drawing.Point(28, 406);
            this.comboExecutingType.Name = "comboExecutingType";
            this.comboExecutingType.Size = new System.Drawing.Size(494, 21);
            this.comboExecutingType.TabIndex = 6;
            // 
            // lblExecutingType
            // 
            this.lblExecutingType.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblExecutingType.AutoSize = true;
            this.lblExecutingType.Location = new System.Drawing.Point(25, 388);
            this.lblExecutingType.Name = "lblExecutingType";
            this.lblExecutingType.Size = new System.Drawing.Size(82, 13);
            this.lblExecutingType.TabIndex = 14;
            this.lblExecutingType.Text = "Ausführungsart";
            // 
            // txtResponseParameter
            // 
            this.txtResponseParameter.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtResponseParameter.Location = new System.Drawing.Point(28, 453);
            this.txtResponseParameter.Name = "txtResponseParameter";
            this.txtResponseParameter.Size = new System.Drawing.Size(494, 21);
            this.txtResponseParameter.TabIndex = 7;
            this.txtResponseParameter.Visible = false;
            // 
            // lblResponseParameter
            // 
            this.lblResponseParameter.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblResponseParameter.AutoSize = true;
            this.lblResponseParameter.Location = new System.Drawing.Point(25, 435);
            this.lblResponseParameter.Name = "lblResponseParameter";
            this.lblResponseParameter.Size = new System.Drawing.Size(90, 13);
            this.lblResponseParameter.TabIndex = 15;
            this.lblResponseParameter.Text = "Erfolgsparameter";
            this.lblResponseParameter.Visible = false;
            // 
            // lblGetPost
            // 
            this.lblGetPost.AutoSize = true;
            this.lblGetPost.Location = new System.Drawing.Point(25, 114);
            this.lblGetPost.Name = "lblGetPost";
            this.lblGetPost.Size = new System.Drawing.Size(92, 13);
            this.lblGetPost.TabIndex = 20;
            this.lblGetPost.Text = "Request Methode";
            // 
            // stampActionDesigner
            // 
            this.stampActionDesigner.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right));
            this.stampActionDesigner.AutoScrollMargin = new System.Drawing.Size(15, 0);
            this.stampActionDesigner.BackColor = System.Drawing.Color.Transparent;
            this.stampActionDesigner.Location = new System.Drawing.Point(26, 177);
            this.stampActionDesigner.Name = "stampActionDesigner";
            this.stampActionDesigner.Size = new System.Drawing.Size(494, 192);
            this.stampActionDesigner.TabIndex = 5;
            // 
            // lblParameter
            // 
            this.lblParameter.AutoSize = true;
            this.lblParameter.Location = new System.Drawing.Point(25, 158);
            this.lblParameter.Name = "lblParameter";
            this.lblParameter.Size = new System.Drawing.Size(57, 13);
            this.lblParameter.TabIndex = 22;
            this.lblParameter.Text = "Parameter";
            // 
            // radioGet
            // 
            this.radioGet.AutoSize = true;
            this.radioGet.Checked = true;
            this.radioGet.Location = new System.Drawing.Point(28, 132);
            this.radioGet.Name = "radioGet";
            this.radioGet.Size = new System.Drawing.Size(44, 17);
            this.radioGet.TabIndex = 3;
            this.radioGet.TabStop = true;
            this.radioGet.Text = "GET";
            this.radioGet.UseVisualStyleBackColor = true;
            // 
            // radioPost
            // 
            this.radioPost.AutoSize = true;
            this.radioPost.Location = new System.Drawing.Point(86, 132);
            this.radioPost.Name = "radioPost";
            this.radioPost.Size = new System.Drawing.Size(51, 17);
            this.radioPost.TabIndex = 4;
            this.radioPost.Text = "POST";
            this.radioPost.UseVisualStyleBackColor = true;
            // 
            // buttonTest
            // 
            this.buttonTest.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonTest.Location = new System.Drawing.Point(456, 77);
            this.buttonTest.Name = "buttonTest";
            this.buttonTest.TabIndex = 2;
            this.buttonTest.Text = "  Test";
            this.buttonTest.Width = 66;
            this.buttonTest.Click += new System.EventHandler(this.ButtonTestClick);
            // 
            // ActionDialog
            // 
            this.AcceptButton = this.okButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.CancelButton = this.cancelButton;
            this.ClientSize = new System.Drawing.Size(550, 577);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MinimumSize = new System.Drawing.Size(430, 577);
            this.Name = "ActionDialog";
            this.Text = "ExportDialog";
            this.Load += new System.EventHandler(this.ExportDialogLoad);
            this.controlsPanel.ResumeLayout(false);
            this.controlsPanel.PerformLayout();
            buttonPanel.ResumeLayout(false);

            buttonPanel.PerformLayout();
            this.ResumeLayout(false);
        }
        #endregion
        #endregion

    }
}
