/*
 * Provides a Windows Forms dialog for editing an email action: a description, the point at which
 * the mail is sent, recipients, subject, body and attachment types. The caller sets the
 * controller, the property definitions and the public properties, then calls LoadView, which
 * copies those values into the controls. Control events write edits back into the properties, and
 * the recipient tree is rescanned into the shared _messageRecipient buffer. OK gathers recipients,
 * subject and body, then asks the controller to save. The dialog closes with OK only if that save
 * succeeds.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using LanbeVo;
using LorvoMex;
using GarleVia;
using Torvivia.WindowsClient.TorviviaServiceReference;
using ZALVITRO.FormsUtilities.Controls;
using ZALVITRO.Utilities;
using JetBrains.Annotations;
using PropertyDefinition = Torvivia.WindowsClient.TorviviaServiceReference.PropertyDefinition;

namespace Torvivia.WindowsClient
{
	/// <summary>
	/// Aktion zum Versenden einer E-Mail
	/// </summary>
	public class EmailActionDialog : TorviviaClientForm, IEmailActionView
	{
		/// <summary>
		/// Set by SetController and used only by OkButtonClick, so it must be set before the user
		/// can press OK.
		/// </summary>
		private EmailActionController _controller;
		/// <summary>
		/// Read by LoadSubjectAndBody without a null check, so SetPropertyDefinition must be called
		/// before LoadView.
		/// </summary>
		private PropertyDefinition[] _propertyDefinitions;

		/// <summary>
		/// Disposed in Dispose only when it is not null.
		/// </summary>
		private IContainer components;
		private TorviviaButton okButton;
		private TorviviaButton cancelButton;
		private TableLayoutPanel buttonPanel;
		private SolidLabel lblDescription;
		private TextBox txtDescription;
		private SolidLabel lblTimeToSend;
		private GroupBox gbRecipients;
		private ComboBox cbTimeToSend;
		private GroupBox gbEmailContent;
		private SolidLabel lblEmailRecipients;
		private SolidLabel lblSubject;
		private GroupBox gbGeneral;
		private SolidLabel lblAttachement;
		private SolidLabel lblBody;
		private SolidLabel lblChooseRecipient;
		private TreeViewComboBox tvcbChooseRecipient;
		private TreeViewComboBox tvcwAttachement;
		private TextBoxWithDataSource tbwdsSubject;
		private MultiLineTextBoxWithDataSource mltbwdsBody;
		private MultiLineTextBoxWithAutoScrollBar mltbEmailRecipients;

		/// <summary>
		/// Standardkonstruktor
		/// </summary>
		public EmailActionDialog()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Wird beim Erzeugen der Aktion mit dem Parent-Controller aufgerufen um die Bindung herzustellen
		/// </summary>
		/// <param name="controller"></param>
		public void SetController(EmailActionController controller)
		{
			_controller = controller;
		}

		/// <summary>
		/// Hier wird die GruppenId der übergeorneten Gruppe übergeben, falls das im Controller nicht in der Form des EmailActionControllers bekannt ist
		/// </summary>
		/// <param name="groupId">Gruppe (-Id)</param>
		public void SetGroupId(Guid groupId) { }
		
		/// <summary>
		/// Hier werden die Bearbeitungsmöglichen Properties der übergeordenten Gruppe übergeben
		/// </summary>
		/// <param name="propertyDefinitions">Definition der Properties der Übergeordneten Gruppe</param>
		public void SetPropertyDefinition(PropertyDefinition[] propertyDefinitions)
		{
			_propertyDefinitions = propertyDefinitions;
		}

		/// <summary>
		/// Beschreibung der Aktion
		/// </summary>
		public string Description { get; set; }

		/// <summary>
		/// Zeitpunkt, wie oft eine E-Mail zur versenden ist
		/// </summary>
		public PointOfMessageEventType PointOfMessageEvent { get; set; }

		/// <summary>
		/// Empfänger der E-Mail
		/// </summary>
		public MessageRecipient[] Recipients { get; set; }

		/// <summary>
		/// Betreff der E-Mail
		/// </summary>
		public string Subject { get; set; }

		/// <summary>
		/// Inhalt der E-Mail
		/// </summary>
		public string Body { get; set; }

		/// <summary>
		/// Anhang der E-Mail
		/// </summary>
		public ContentFileType Attachement { get; set; }

		/// <summary>
		/// Lädt die View
		/// </summary>
		public void LoadView()
		{
			// LoadRecipients must run before LoadTimeToSend. Selecting the time entry raises
			// SelectedIndexChanged, which may rescan the recipient tree, so the tree has to be
			// built first. Each step appends items, nodes and handlers without clearing them.
			LoadDescription();
			LoadRecipients();
			LoadTimeToSend();
			LoadSubjectAndBody();
			LoadAttachements();
		}

		private void LoadDescription()
		{
			// Assigning Text raises TextChanged, which writes the same value back into
			// Description.
			txtDescription.Text = Description;
		}

		private void LoadTimeToSend()
		{
			// Each enum value is shown as its resource string. Selection and the reverse lookup in
			// CbTimeToSendSelectedIndexChanged both match on that text.
			foreach (PointOfMessageEventType point in Enum.GetValues(typeof(PointOfMessageEventType)))
			{
				cbTimeToSend.Items.Add(ResourceStrings.Get("EmailActionDialog.PointOfMessageEventType." + point));
			}

			cbTimeToSend.SelectedItem = ResourceStrings.Get("EmailActionDialog.PointOfMessageEventType." +
																PointOfMessageEvent);
		}

		private void LoadRecipients()
		{
			// First builds the summary texts from the existing recipients, then builds the
			// checkable tree. The tree's role nodes take their checked state from that summary
			// text.
			if (Recipients != null)
			{
				List<string> recipients = new List<string>();
				List<string> emailAddresses = new List<string>();
				bool isUserDefined = false;
				int emails = 0;

				foreach (MessageRecipient recipient in Recipients)
				{
					switch (recipient.RecipientType)
					{
						case RecipientType.Editor:
						case RecipientType.Author:
						case RecipientType.ResponsibleUsers:
						case RecipientType.Publisher:
							recipients.Add(ResourceStrings.Get("EmailActionDialog.RecipientType." + recipient.RecipientType));
							break;

						case RecipientType.User:
							isUserDefined = true;
							break;

						case RecipientType.EmailAddress:
							// Every fourth address gets a line break in front and the counter
							// restarts at 1. For addresses a to g this gives "a; b; c; " on the
							// first line, "d; e; f; " on the second and "g" on the third, so three
							// addresses fit per line. SaveEmailRecipients later splits on ';' and
							// drops the empty trailing pieces.
							emails++;

							if (emails <= 3)
							{
								emailAddresses.Add(((MessageRecipient.EmailAddress)recipient).Address);
							}
							else
							{
								emailAddresses.Add("\r\n" + ((MessageRecipient.EmailAddress)recipient).Address);
								emails = 1;
							}

							break;
					}
				}

				// Only one "User" entry is added, however many individual users are recipients.
				if (isUserDefined)
				{
					recipients.Add(ResourceStrings.Get("EmailActionDialog.RecipientType." + RecipientType.User));
				}

				tvcbChooseRecipient.Text = string.Join(", ", recipients).Trim();
				mltbEmailRecipients.Text = string.Join("; ", emailAddresses).Trim();
			}

			// Only the four role types become root nodes here. User gets its own node below,
			// EmailAddress goes in the text box, and any other enum value throws.
			foreach (RecipientType recipientType in Enum.GetValues(typeof(RecipientType)))
			{
				TreeNode node = null;

				switch (recipientType)
				{
					case RecipientType.Editor:
					case RecipientType.Author:
					case RecipientType.ResponsibleUsers:
					case RecipientType.Publisher:
						// A role node is checked when its localized name occurs as a substring of
						// the summary text just built.
						node = new TreeNode
						{
							Text = ResourceStrings.Get("EmailActionDialog.RecipientType." + recipientType),
							Tag = recipientType,
							Checked = tvcbChooseRecipient.Text.Contains(
									  ResourceStrings.Get("EmailActionDialog.RecipientType." + recipientType))
						};

						break;

					case RecipientType.User:
						break;

					case RecipientType.EmailAddress:
						break;

					default:
						throw new NotSupportedValueException<RecipientType>(recipientType);
				}

				if (node != null)
				{
					tvcbChooseRecipient.TreeView.Nodes.Add(node);
				}
			}

			// The User node is added after all role nodes, so it is always the last root node.
			tvcbChooseRecipient.TreeView.Nodes.Add(new TreeNode
			{
				Text = ResourceStrings.Get("EmailActionDialog.RecipientType." + RecipientType.User),
				Tag = RecipientType.User
			});

			// GetNodeCount(false) counts only root nodes, so this is the index of the User node
			// just added.
			int indexOfUserDefineNode = tvcbChooseRecipient.TreeView.GetNodeCount(false) - 1;

			// Each contact becomes a child of the User node, with the user id as its Tag. It is
			// checked when any existing User recipient has the same id.
			foreach (TorviviaUser user in Contacts.GetContacts(false))
			{
				bool nodeChecked = false;

				if (Recipients != null)
				{
					foreach (MessageRecipient recipient in Recipients)
					{
						if (recipient.RecipientType == RecipientType.User &&
							((MessageRecipient.User)recipient).UserId == user.Id)
						{
							nodeChecked = true;
						}
					}
				}

				tvcbChooseRecipient.TreeView.Nodes[indexOfUserDefineNode].Nodes.Add(new TreeNode
				{
					Text = user.RowName,
					Tag = user.Id,
					Checked = nodeChecked
				});
			}

			tvcbChooseRecipient.TreeView.Size = new System.Drawing.Size(300, 200);
			tvcbChooseRecipient.TreeView.CheckBoxes = true;
			// The handler is attached after all nodes get their initial Checked state.
			tvcbChooseRecipient.TreeView.AfterCheck += RecipientTreeViewAfterCheck;
		}

		private void LoadSubjectAndBody()
		{
			tbwdsSubject.Value = Subject;
			mltbwdsBody.Value = Body;

			// The same list of names built from the property definitions feeds both the subject
			// and the body controls.
			NamedString[] namedStrings = _propertyDefinitions.Select(pd => pd.ToNamedString()).ToArray();
		    
			tbwdsSubject.SetDataSource(namedStrings);
			mltbwdsBody.SetDataSource(namedStrings);
		}

		private void LoadAttachements()
		{
			List<string> commaSeperatedValues = new List<string>();

			foreach (ContentFileType type in Enum.GetValues(typeof(ContentFileType)))
			{
				// HasFlag(None) is true for every value, so None is excluded explicitly, both from
				// the summary and from the tree.
				if (Attachement.HasFlag(type) && type != ContentFileType.None)
				{
					commaSeperatedValues.Add(ResourceStrings.Get("ContentFileType." + type));
				}

				if (type != ContentFileType.None)
				{
					tvcwAttachement.TreeView.Nodes.Add(new TreeNode
					{
						Text = ResourceStrings.Get("ContentFileType." + type),
						Tag = type,
						Checked = Attachement.HasFlag(type)
					});
				}
			}

			tvcwAttachement.Text = string.Join(", ", commaSeperatedValues).Trim();
			tvcwAttachement.TreeView.CheckBoxes = true;
			tvcwAttachement.TreeView.AfterCheck += AttachementTreeViewOnAfterCheck;
		}

		/// <summary>
		/// Hier werden alle Ressourcen gesetzt
		/// </summary>
		protected override void SetResources()
		{
			// Replaces the default German texts set in InitializeComponent with resource strings.
			Text = ResourceStrings.Get("EmailActionDialog.Title");
			okButton.Text = ResourceStrings.Get("ButtonText.Ok");
			cancelButton.Text = ResourceStrings.Get("ButtonText.Cancel");

			gbGeneral.Text = ResourceStrings.Get("EmailActionDialog.General");

			lblDescription.Text = ResourceStrings.Get("EmailActionDialog.Description");
			lblTimeToSend.Text = ResourceStrings.Get("EmailActionDialog.TimeToSend");

			gbRecipients.Text = ResourceStrings.Get("EmailActionDialog.Recipients");

			lblChooseRecipient.Text = ResourceStrings.Get("EmailActionDialog.ChooseRecipient");
			lblEmailRecipients.Text = ResourceStrings.Get("EmailActionDialog.EmailRecipient");

			gbEmailContent.Text = ResourceStrings.Get("EmailActionDialog.EmailContent");

			lblSubject.Text = ResourceStrings.Get("EmailActionDialog.Subject");
			lblBody.Text = ResourceStrings.Get("EmailActionDialog.Body");
			lblAttachement.Text = ResourceStrings.Get("EmailActionDialog.Attachement");
		}

		private void TxtDescriptionTextChanged(object sender, EventArgs e)
		{
			Description = txtDescription.Text;
		}

		private void CbTimeToSendSelectedIndexChanged(object sender, EventArgs e)
		{
			// Finds the enum value whose resource string equals the displayed text. If nothing
			// matches it falls back to ContentGetsStampable, and if two values share a text the
			// last one wins.
			string value = cbTimeToSend.Text;
			PointOfMessageEventType newValue = PointOfMessageEventType.ContentGetsStampable;

			foreach (PointOfMessageEventType point in Enum.GetValues(typeof(PointOfMessageEventType)))
			{
				if (value == ResourceStrings.Get("EmailActionDialog.PointOfMessageEventType." + point))
				{
					newValue = point;
				}
			}

			PointOfMessageEvent = newValue;

			// For ContentGetsStampable the recipients are rescanned, so a checked ResponsibleUsers
			// node is unchecked and the user is told why.
			if (PointOfMessageEvent == PointOfMessageEventType.ContentGetsStampable)
			{
				UpdateRecipientComboText();
			}
		}

		private void RecipientTreeViewAfterCheck(object sender, TreeViewEventArgs e)
		{
			// Programmatic changes such as node.Checked = false in GetCheckedRecipients raise
			// AfterCheck with another action. This guard keeps them from running the update again.
			if (e.Action != TreeViewAction.ByKeyboard && e.Action != TreeViewAction.ByMouse)
				return;

			UpdateRecipientComboText();
		}

		private void UpdateRecipientComboText()
		{
			tvcbChooseRecipient.Text = string.Join(", ", GetCheckedItemStringsRecipients()).Trim();
		}
		
		/// <summary>
		/// Filled as a side effect of scanning the recipient tree. Every scanning caller replaces
		/// it with a new list first, so entries never build up across scans.
		/// </summary>
		private List<MessageRecipient> _messageRecipient = new List<MessageRecipient>();
		private string[] GetCheckedItemStringsRecipients()
		{
			List<string> commaSeperatedValues = new List<string>();

			// Recipients holds only tree-derived entries after this, with no email addresses.
			// Those are read from the text box again in SaveEmailRecipients.
			Recipients = null;
			_messageRecipient = new List<MessageRecipient>();

			// GetCheckedItemsRecipients returns a filled List, so the scan is complete before the
			// buffer is copied on the next line.
			IEnumerable<RecipientType> checkedItemsRecipients = GetCheckedItemsRecipients();

			Recipients = _messageRecipient.ToArray();

			foreach (RecipientType type in checkedItemsRecipients)
			{
				commaSeperatedValues.Add(ResourceStrings.Get("EmailActionDialog.RecipientType." + type));
			}

			return commaSeperatedValues.ToArray();
		}

		/// <summary>
		/// Ermittelt alle ausgewählten Empfänger der E-Mail
		/// </summary>
		/// <returns>Alle ausgewählten Empfänger</returns>
		private List<RecipientType> GetCheckedItemsRecipients()
		{
			List<RecipientType> checkedItems = new List<RecipientType>();

			foreach (TreeNode node in tvcbChooseRecipient.TreeView.Nodes)
			{
				checkedItems.AddRange(GetCheckedRecipients(node));
			}

			return checkedItems;
		}

		/// <summary>
		/// Ermittelt alle ausgewählten Empfänger in den übergebenen Knoten aus der TreeView
		/// </summary>
		/// <param name="node">Knoten in der TreeView</param>
		/// <returns>Alle ausgewählten Empfänger</returns>
		[NotNull]
		private IEnumerable<RecipientType> GetCheckedRecipients(TreeNode node)
		{
			if (node == null)
				return new List<RecipientType>();

			List<RecipientType> checkedItems = new List<RecipientType>();

			if (node.Checked)
			{
				// Only root nodes reach here, and their Tag is a RecipientType. Child tags are
				// Guids and are read only in the loop below.
				switch ((RecipientType)node.Tag)
				{
					case RecipientType.Editor:
					case RecipientType.Author:
					case RecipientType.Publisher:
						checkedItems.Add((RecipientType)node.Tag);

						var fixedUser = new MessageRecipient.DynamicUser
						{
							RecipientType = (RecipientType)node.Tag
						};

						_messageRecipient.Add(fixedUser);


						break;

					case RecipientType.ResponsibleUsers:
						// ResponsibleUsers cannot be combined with ContentGetsStampable. The node
						// is unchecked and an info message is shown instead of adding the
						// recipient.
						if (PointOfMessageEvent == PointOfMessageEventType.ContentGetsStampable)
						{
							node.Checked = false;

							TorviviaMessageBox.ShowInfo("EmailActionDialog.ResponsibleUsers", MessageBoxIcon.Information);
						}
						else
						{
							checkedItems.Add((RecipientType)node.Tag);
							var users = new MessageRecipient.DynamicUser
							{
								RecipientType = (RecipientType)node.Tag
							};
							_messageRecipient.Add(users);
						}
						break;

					case RecipientType.User:
						// The User root cannot stay checked itself; only its checked children
						// count.
						node.Checked = false;

						break;
				}
			}

			bool atLeastOneChild = false;

			// Only the User node has children. Each checked child becomes a User recipient with
			// its Guid, and the parent's type is listed once.
			foreach (TreeNode childNode in node.Nodes)
			{
				if (childNode.Checked)
				{
					var user = new MessageRecipient.User()
					{
						RecipientType = ((RecipientType)node.Tag),
						UserId = ((Guid)childNode.Tag)
					};

					_messageRecipient.Add(user);
					atLeastOneChild = true;
				}
			}

			if (atLeastOneChild)
			{
				checkedItems.Add((RecipientType)node.Tag);
			}

			return checkedItems;
		}

		private void AttachementTreeViewOnAfterCheck(object sender, TreeViewEventArgs e)
		{
			// Same guard as for the recipient tree: only keyboard or mouse changes update the
			// summary.
			if (e.Action != TreeViewAction.ByKeyboard && e.Action != TreeViewAction.ByMouse)
				return;

			tvcwAttachement.Text = string.Join(", ", GetCheckedItemStringsAttachement()).Trim();
		}

		private string[] GetCheckedItemStringsAttachement()
		{
			List<string> commaSeperatedValues = new List<string>();

			IEnumerable<ContentFileType> checkedItems = GetCheckedItemsAtttachment();

			// The flags are rebuilt from scratch. Checking the nodes for two types A and B gives
			// Attachement = A | B, and checking none leaves None.
			Attachement = ContentFileType.None;

			foreach (ContentFileType type in checkedItems)
			{
				commaSeperatedValues.Add(ResourceStrings.Get("ContentFileType." + type));

				Attachement = Attachement | type;
			}

			return commaSeperatedValues.ToArray();
		}

		private IEnumerable<ContentFileType> GetCheckedItemsAtttachment()
		{
			List<ContentFileType> checkedItems = new List<ContentFileType>();

			foreach (TreeNode node in tvcwAttachement.TreeView.Nodes)
			{
				checkedItems.AddRange(GetCheckedAttachement(node));
			}

			return checkedItems;
		}

		/// <summary>
		/// Attachment nodes have no children, so only the node itself is checked.
		/// </summary>
		private static IEnumerable<ContentFileType> GetCheckedAttachement(TreeNode node)
		{
			if (node == null)
				return new List<ContentFileType>();

			List<ContentFileType> checkedItems = new List<ContentFileType>();

			if (node.Checked)
			{
				checkedItems.Add((ContentFileType)node.Tag);
			}

			return checkedItems;
		}

		private void OkButtonClick(object sender, EventArgs e)
		{
			// Recipients are collected before the controller saves, so it sees the current tree
			// and text box state.
			SaveEmailRecipients();

			Subject = tbwdsSubject.Value;
			Body = mltbwdsBody.Value;

			// If the save returns false, DialogResult stays unset and the dialog remains open.
			if (_controller.SaveEmailStampAction())
			{
				DialogResult = DialogResult.OK;
			}
		}

		private void SaveEmailRecipients()
		{
			Recipients = null;
			_messageRecipient = new List<MessageRecipient>();

			// Called only to fill _messageRecipient from the tree; the returned list of types is
			// not used.
			GetCheckedItemsRecipients();

			if (mltbEmailRecipients.Text != string.Empty)
			{
				// Both line breaks and ';' separate addresses. For the input "a@x; b@y" two
				// EmailAddress recipients are created, and blank pieces are skipped after
				// trimming.
				foreach (string line in mltbEmailRecipients.Lines)
				{
					string[] emailAddresses = line.Split(';');

					foreach (string emailAddress in emailAddresses)
					{
						string addressTrim = emailAddress.Trim();

						if (!string.IsNullOrEmpty(addressTrim))
						{
							var email = new MessageRecipient.EmailAddress
							{
								RecipientType = RecipientType.EmailAddress,
								Address = addressTrim
							};

							_messageRecipient.Add(email);
						}
					}
				}
			}

			Recipients = _messageRecipient.ToArray(NullOrEmptyConversion.ToNull);
		}

		private void CancelButtonClick(object sender, EventArgs e)
		{
			DialogResult = DialogResult.Cancel;
		}

		/// <summary>
		/// Gibt die verwendeten Ressourcen frei
		/// </summary>
		/// <param name="disposing">true, wenn verwaltete Ressourcen freigegeben werden sollen</param>
		protected override void Dispose(bool disposing)
		{
			// Disposes the designer container before the base form cleans up.
			if (disposing && components != null)
			{
				components.Dispose();
			}

			base.Dispose(disposing);
		}

		/// <summary>
		/// Designer-style layout: three group boxes for general data, recipients and content sit in
		/// controlsPanel above a bottom-docked panel for the OK and Cancel buttons. The German
		/// captions set here are defaults.
		/// </summary>
		private void InitializeComponent()
		{
			ComponentResourceManager resources = new ComponentResourceManager(typeof(EmailActionDialog));
			buttonPanel = new TableLayoutPanel();
			cancelButton = new TorviviaButton();
			okButton = new TorviviaButton();
			lblDescription = new SolidLabel();
			txtDescription = new TextBox();
			lblTimeToSend = new SolidLabel();
			cbTimeToSend = new ComboBox();
			gbRecipients = new GroupBox();
			mltbEmailRecipients = new MultiLineTextBoxWithAutoScrollBar();
			tvcbChooseRecipient = new TreeViewComboBox();
			lblChooseRecipient = new SolidLabel();
			lblEmailRecipients = new SolidLabel();
			gbEmailContent = new GroupBox();
			mltbwdsBody = new MultiLineTextBoxWithDataSource();
			tbwdsSubject = new TextBoxWithDataSource();
			tvcwAttachement = new TreeViewComboBox();
			lblAttachement = new SolidLabel();
			lblBody = new SolidLabel();
			lblSubject = new SolidLabel();
			gbGeneral = new GroupBox();
			controlsPanel.SuspendLayout();
			buttonPanel.SuspendLayout();
			gbRecipients.SuspendLayout();
			gbEmailContent.SuspendLayout();
			gbGeneral.SuspendLayout();
			SuspendLayout();

			// controlsPanel
			controlsPanel.AutoScroll = true;
			controlsPanel.Controls.Add(gbGeneral);
			controlsPanel.Controls.Add(gbEmailContent);
			controlsPanel.Controls.Add(gbRecipients);
			controlsPanel.Controls.Add(buttonPanel);
			controlsPanel.Size = new Size(632, 670);

			// buttonPanel
			buttonPanel.AutoSize = true;
			buttonPanel.AutoSizeMode = AutoSizeMode.GrowAndShrink;
			buttonPanel.ColumnCount = 3;
			buttonPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
			buttonPanel.ColumnStyles.Add(new ColumnStyle());
			buttonPanel.ColumnStyles.Add(new ColumnStyle());
			buttonPanel.Controls.Add(cancelButton, 2, 0);
			buttonPanel.Controls.Add(okButton, 1, 0);
			buttonPanel.Dock = DockStyle.Bottom;
			buttonPanel.Location = new Point(0, 610);
			buttonPanel.Name = "buttonPanel";
			buttonPanel.RowCount = 1;
			buttonPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
			buttonPanel.Size = new Size(632, 60);
			buttonPanel.TabIndex = 3;

			// cancelButton
			cancelButton.Image = DefaultImage16.Cancel;
			cancelButton.Location = new Point(499, 5);
			cancelButton.Name = "cancelButton";
			cancelButton.TabIndex = 1;
			cancelButton.Text = "  Abbrechen";
			cancelButton.UseVisualStyleBackColor = true;
			cancelButton.Width = 113;
			cancelButton.Click += CancelButtonClick;

			// okButton
			okButton.Image = DefaultImage16.Ok;
			okButton.Location = new Point(400, 5);
			okButton.Name = "okButton";
			okButton.TabIndex = 0;
			okButton.Text = "  Ok";
			okButton.UseVisualStyleBackColor = true;
			okButton.Width = 74;
			okButton.Click += OkButtonClick;

			// lblDescription
			lblDescription.AutoSize = true;
			lblDescription.Location = new Point(3, 24);
			lblDescription.Name = "lblDescription";
			lblDescription.Size = new Size(71, 13);
			lblDescription.TabIndex = 0;
			lblDescription.Text = "Beschreibung";

			// txtDescription
			txtDescription.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			txtDescription.Location = new Point(6, 42);
			txtDescription.Name = "txtDescription";
			txtDescription.Size = new Size(558, 21);
			txtDescription.TabIndex = 0;
			txtDescription.TextChanged += TxtDescriptionTextChanged;

			// lblTimeToSend
			lblTimeToSend.AutoSize = true;
			lblTimeToSend.Location = new Point(3, 72);
			lblTimeToSend.Name = "lblTimeToSend";
			lblTimeToSend.Size = new Size(81, 13);
			lblTimeToSend.TabIndex = 1;
			lblTimeToSend.Text = "Sendezeitpunkt";

			// cbTimeToSend
			cbTimeToSend.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			cbTimeToSend.DropDownStyle = ComboBoxStyle.DropDownList;
			cbTimeToSend.FormattingEnabled = true;
			cbTimeToSend.Location = new Point(6, 90);
			cbTimeToSend.Name = "cbTimeToSend";
			cbTimeToSend.Size = new Size(558, 21);
			cbTimeToSend.TabIndex = 1;
			cbTimeToSend.SelectedIndexChanged += CbTimeToSendSelectedIndexChanged;

			// gbRecipients
			gbRecipients.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			gbRecipients.Controls.Add(mltbEmailRecipients);
			gbRecipients.Controls.Add(tvcbChooseRecipient);
			gbRecipients.Controls.Add(lblChooseRecipient);
			gbRecipients.Controls.Add(lblEmailRecipients);
			gbRecipients.Location = new Point(25, 155);
			gbRecipients.Name = "gbRecipients";
			gbRecipients.Size = new Size(582, 153);
			gbRecipients.TabIndex = 1;
			gbRecipients.TabStop = false;
			gbRecipients.Text = "Empfänger";

			// mltbEmailRecipients
			mltbEmailRecipients.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			mltbEmailRecipients.Location = new Point(6, 93);
			mltbEmailRecipients.Multiline = true;
			mltbEmailRecipients.Name = "mltbEmailRecipients";
			mltbEmailRecipients.Size = new Size(558, 50);
			mltbEmailRecipients.TabIndex = 2;
			mltbEmailRecipients.WordWrap = false;

			// tvcbChooseRecipient
			tvcbChooseRecipient.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			tvcbChooseRecipient.AutoEllipsis = true;
			tvcbChooseRecipient.ImageAlign = ContentAlignment.MiddleRight;
			tvcbChooseRecipient.Location = new Point(6, 42);
			tvcbChooseRecipient.Name = "tvcbChooseRecipient";
			tvcbChooseRecipient.Size = new Size(558, 23);
			tvcbChooseRecipient.TabIndex = 1;
			tvcbChooseRecipient.TextAlign = ContentAlignment.MiddleLeft;
			tvcbChooseRecipient.TextImageRelation = TextImageRelation.TextBeforeImage;
			tvcbChooseRecipient.UseVisualStyleBackColor = true;

			// lblChooseRecipient
			lblChooseRecipient.AutoSize = true;
			lblChooseRecipient.Location = new Point(3, 24);
			lblChooseRecipient.Name = "lblChooseRecipient";
			lblChooseRecipient.Size = new Size(102, 13);
			lblChooseRecipient.TabIndex = 1;
			lblChooseRecipient.Text = "Auswahl Empfänger";

			// lblEmailRecipients
			lblEmailRecipients.AutoSize = true;
			lblEmailRecipients.Location = new Point(3, 75);
			lblEmailRecipients.Name = "lblEmailRecipients";
			lblEmailRecipients.Size = new Size(83, 13);
			lblEmailRecipients.TabIndex = 2;
			lblEmailRecipients.Text = "E-Mail Adressen";

			// gbEmailContent
			gbEmailContent.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			gbEmailContent.Controls.Add(mltbwdsBody);
			gbEmailContent.Controls.Add(tbwdsSubject);
			gbEmailContent.Controls.Add(tvcwAttachement);
			gbEmailContent.Controls.Add(lblAttachement);
			gbEmailContent.Controls.Add(lblBody);
			gbEmailContent.Controls.Add(lblSubject);
			gbEmailContent.Location = new Point(25, 323);
			gbEmailContent.Name = "gbEmailContent";
			gbEmailContent.Size = new Size(582, 275);
			gbEmailContent.TabIndex = 2;
			gbEmailContent.TabStop = false;
			gbEmailContent.Text = "Inhalt der E-Mail";

			// mltbwdsBody
			mltbwdsBody.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			mltbwdsBody.Location = new Point(6, 90);
			mltbwdsBody.MaxLength = int.MaxValue;
			mltbwdsBody.MinimumSize = new Size(40, 21);
			mltbwdsBody.Name = "mltbwdsBody";
			mltbwdsBody.Size = new Size(570, 125);
			mltbwdsBody.TabIndex = 1;
			mltbwdsBody.Value = "";

			// tbwdsSubject
			tbwdsSubject.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			tbwdsSubject.Location = new Point(6, 42);
			tbwdsSubject.MaximumSize = new Size(2048, 21);
			tbwdsSubject.MaxLength = 32767;
			tbwdsSubject.MinimumSize = new Size(40, 21);
			tbwdsSubject.Name = "tbwdsSubject";
			tbwdsSubject.Size = new Size(570, 21);
			tbwdsSubject.TabIndex = 0;
			tbwdsSubject.Value = "";

			// tvcwAttachement
			tvcwAttachement.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			tvcwAttachement.AutoEllipsis = true;
			tvcwAttachement.ImageAlign = ContentAlignment.MiddleRight;
			tvcwAttachement.Location = new Point(6, 242);
			tvcwAttachement.Name = "tvcwAttachement";
			tvcwAttachement.Size = new Size(558, 23);
			tvcwAttachement.TabIndex = 2;
			tvcwAttachement.TextAlign = ContentAlignment.MiddleLeft;
			tvcwAttachement.TextImageRelation = TextImageRelation.TextBeforeImage;
			tvcwAttachement.UseVisualStyleBackColor = true;

			// lblAttachement
			lblAttachement.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			lblAttachement.AutoSize = true;
			lblAttachement.Location = new Point(3, 224);
			lblAttachement.Name = "lblAttachement";
			lblAttachement.Size = new Size(44, 13);
			lblAttachement.TabIndex = 2;
			lblAttachement.Text = "Anhang";

			// lblBody
			lblBody.AutoSize = true;
			lblBody.Location = new Point(3, 72);
			lblBody.Name = "lblBody";
			lblBody.Size = new Size(35, 13);
			lblBody.TabIndex = 1;
			lblBody.Text = "Inhalt";

			// lblSubject
			lblSubject.AutoSize = true;
			lblSubject.Location = new Point(3, 24);
			lblSubject.Name = "lblSubject";
			lblSubject.Size = new Size(41, 13);
			lblSubject.TabIndex = 0;
			lblSubject.Text = "Betreff";

			// gbGeneral
			gbGeneral.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			gbGeneral.Controls.Add(cbTimeToSend);
			gbGeneral.Controls.Add(lblTimeToSend);
			gbGeneral.Controls.Add(txtDescription);
			gbGeneral.Controls.Add(lblDescription);
			gbGeneral.Location = new Point(25, 19);
			gbGeneral.Name = "gbGeneral";
			gbGeneral.Size = new Size(582, 121);
			gbGeneral.TabIndex = 0;
			gbGeneral.TabStop = false;
			gbGeneral.Text = "Allgemein";

			// EmailActionDialog
			AutoScaleDimensions = new SizeF(6F, 13F);
			ClientSize = new Size(642, 705);
			Icon = (Icon)resources.GetObject("$this.Icon");
			MinimumSize = new Size(642, 705);
			Name = "EmailActionDialog";
			Text = "EmailActionDialog";
			controlsPanel.ResumeLayout(false);
			controlsPanel.PerformLayout();
			buttonPanel.ResumeLayout(false);
			buttonPanel.PerformLayout();
			gbRecipients.ResumeLayout(false);
			gbRecipients.PerformLayout();
			gbEmailContent.ResumeLayout(false);
			gbEmailContent.PerformLayout();
			gbGeneral.ResumeLayout(false);
			gbGeneral.PerformLayout();
			ResumeLayout(false);
		}
	}
}
