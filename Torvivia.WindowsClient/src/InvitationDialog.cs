/*
 * Collects the name, e-mail address, target group and role for an invitation and exposes them
 * through public properties. On load, the role list is filled with Guest and Editor, and the
 * groups are gathered from the Groups singleton one role at a time. The group whose Id matches
 * SelectedGroup is preselected, if the caller set one beforehand. Each group selection reshapes
 * the role list: Designer is offered for admin or designer groups and Admin only for admin groups.
 * Every edit of the name or e-mail box and every group change reruns the check that enables the
 * send button.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using JetBrains.ReSharper.Annotations;

using LanbeVo;
using LorvoMex;
using NorvaRel;
using Torvivia.WindowsClient.TorviviaServiceReference;

using ZALVITRO.FormsUtilities.Controls;
using ZALVITRO.Utilities;

namespace Torvivia.WindowsClient
{
	/// <summary>
	/// Formular zum Einladen von Personen in Gruppen.
	/// </summary>
	public sealed class InvitationDialog : TorviviaClientForm
	{
		private IContainer components;
		private LabelBase roleLabel;
		private FlexLabel headerDescription;
		private LabelBase groupLabel;
		private ComboBox groupCombo;
		private FlexLabel headerLabel;
		private TextBox emailText;
		private LabelBase emailLabel;
		private TorviviaButton okButton;
		private ComboBox roleCombo;
		private TextBox nameText;
		private PictureBox headerImage;
		private Panel headerPanel;
		private LabelBase nameLabel;
		private TorviviaButton cancelButton;

		#region Construction

		public InvitationDialog ()
		{
			InitializeComponent();
		}

		#endregion

		/// <summary>
		/// Serves as both input and output: a value set before Load decides which group is
		/// preselected, and GroupComboSelectedIndexChanged overwrites it on every later selection.
		/// </summary>
		public TorviviaGroup SelectedGroup { get; set; }

		public Role SelectedRole {
			// Valid only once Load has set a selection; before that SelectedItem is null and
			// reading Role throws a NullReferenceException.
			get { return ((RoleItem)roleCombo.SelectedItem).Role; }
		}

		public string FullName {
			// Trimmed in the same way as in SetOkButtonState, so the value returned is the one
			// that passed the enable check.
			get { return nameText.Text.Trim(); }
		}

		public string EMail {
			get { return emailText.Text.Trim(); }
		}

		private void InvitationDialogLoad (object sender, EventArgs e)
		{
			// Felder fuellen.
			try {
				// Any failure while loading images is swallowed so the dialog still opens; the
				// buttons then keep the default images set in InitializeComponent, and the header
				// image stays empty.
				headerImage.Image = Images48.Invitation.Image;

				okButton.Image = Images16.Ok.Image;
				cancelButton.Image = Images16.Cancel.Image;
			} catch (Exception exception) {
				// A thread abort is passed on rather than being absorbed like the other
				// exceptions.
				if (exception is System.Threading.ThreadAbortException)
					throw;
			}

			// Rollen.
			roleCombo.Items.Add(new RoleItem { Role = Role.Guest });
			// Guest sits at index 0 and Editor at index 1 permanently; Designer and Admin are only
			// ever appended as indices 2 and 3, which the index checks in
			// GroupComboSelectedIndexChanged depend on.
			roleCombo.Items.Add(new RoleItem { Role = Role.Editor });

			// Makes Guest the default role, so SelectedRole has a value even if the user never
			// opens the list.
			roleCombo.SelectedIndex = 0;

			// Gruppen.
			var groups = new List<TorviviaGroup>(Groups.Instance.GetGroups(Role.Guest));
			groups.AddRange(Groups.Instance.GetGroups(Role.Editor));
			groups.AddRange(Groups.Instance.GetGroups(Role.Designer));
			groups.AddRange(Groups.Instance.GetGroups(Role.Admin));
			groups.AddRange(Groups.Instance.GetGroups(Role.Owner));

			// Items.AddRange takes an object array, hence the cast of each group.
			groupCombo.Items.AddRange(groups.ConvertAll(g => (object)g).ToArray());

			if (SelectedGroup != null) {
				var groupId = SelectedGroup.Id;
				// Matches by Id, not by reference, so a group object from elsewhere still finds
				// its entry. For example, if the Id matches the third group, index 2 is selected,
				// which raises SelectedIndexChanged and adjusts the roles. Without a match nothing
				// is selected, and the send button stays disabled.
				var groupIndex = groups.FindIndex(g => g.Id == groupId);
				if (groupIndex >= 0)
					groupCombo.SelectedIndex = groupIndex;
			}
		}

		protected override void SetResources ()
		{
			// Replaces the German texts set in InitializeComponent with resource strings.
			Text = ResourceStrings.Get("InvitationDialog.Title");

			okButton.Text      = ResourceStrings.Get("ButtonText.Send");
			cancelButton.Text  = ResourceStrings.Get("ButtonText.Cancel");

			headerLabel.Text       = ResourceStrings.Get("InvitationDialog.HeaderLabel");
			headerDescription.Text = ResourceStrings.Get("InvitationDialog.HeaderDescription");

			nameLabel.Text  = ResourceStrings.Get("InvitationDialog.Name");
			emailLabel.Text = ResourceStrings.Get("InvitationDialog.Email");
			roleLabel.Text  = ResourceStrings.Get("InvitationDialog.Role");
			groupLabel.Text = ResourceStrings.Get("InvitationDialog.Group");
		}

		/// <summary>
		/// The cheap checks run first: a group must be selected, the name must be non-empty, and
		/// the address must contain '@' and '.'. Only then is the full address validation called.
		/// For example, "a@b" fails on the missing '.' without reaching IsValidEmailAddress.
		/// </summary>
		[System.Diagnostics.DebuggerStepThrough]
		private void SetOkButtonState ()
		{
			var email = emailText.Text.Trim();

			if (groupCombo.SelectedItem == null ||
			     nameText.Text.Trim().Length == 0 ||
			     email.Length == 0 ||
			     email.IndexOf('@') < 0 ||
			     email.IndexOf('.') < 0) {

				okButton.Enabled = false;
			}
			else
				okButton.Enabled = TorviviaStringTool.IsValidEmailAddress(email);
		}

		private void GroupComboSelectedIndexChanged (object sender, EventArgs e)
		{
			// Runs first, so the button state reflects the group that has just been selected.
			SetOkButtonState();
			var selectedGroup = (TorviviaGroup)groupCombo.SelectedItem;

			SelectedGroup = selectedGroup;

			// Admin groups get both extra roles: starting from two items, the two checks run in
			// sequence and grow the list to four. The early return keeps both.
			if (selectedGroup.IsAdmin) {
				if (roleCombo.Items.Count == 2)
					roleCombo.Items.Add(new RoleItem { Role = Role.Designer });

				if (roleCombo.Items.Count == 3)
					roleCombo.Items.Add(new RoleItem { Role = Role.Admin });

				return;
			}

			// The group is not an admin group, so Admin must go. If Admin was selected, the
			// selection first moves to Designer so the combo is not left without a selection.
			if (roleCombo.Items.Count == 4) {
				// Admin not allowed.
				if (roleCombo.SelectedIndex == 3)
					roleCombo.SelectedIndex = 2;

				roleCombo.Items.RemoveAt(3);
			}

			// Example: switching from an admin group with Admin selected to a plain group moves
			// the index from 3 to 2, removes Admin, then moves from 2 to 1 and removes Designer,
			// leaving Editor selected.
			if (selectedGroup.IsDesigner) {
				if (roleCombo.Items.Count == 2)
					roleCombo.Items.Add(new RoleItem { Role = Role.Designer });
			} else {
				if (roleCombo.Items.Count == 3) {
					// Designer not allowed.
					if (roleCombo.SelectedIndex == 2)
						roleCombo.SelectedIndex = 1;

					roleCombo.Items.RemoveAt(2);
				}
			}
		}

		/// <summary>
		/// Shared by the name and e-mail boxes, so editing either one rechecks the send button.
		/// </summary>
		private void AnyTextTextChanged (object sender, EventArgs e)
		{
			SetOkButtonState();
		}

		protected override void Dispose (bool disposing)
		{
			if (disposing && components != null)
				components.Dispose();

			base.Dispose(disposing);
		}

		private void InitializeComponent ()
		{
			roleLabel = new LabelBase();
			headerDescription = new FlexLabel();
			groupLabel = new LabelBase();
			groupCombo = new ComboBox();
			headerLabel = new FlexLabel();
			emailText = new TextBox();
			emailLabel = new LabelBase();
			okButton = new TorviviaButton();
			roleCombo = new ComboBox();
			nameText = new TextBox();
			headerImage = new PictureBox();
			headerPanel = new Panel();
			nameLabel = new LabelBase();
			cancelButton = new TorviviaButton();
			var bottomPanel = new Panel();
			var buttonPanel = new TableLayoutPanel();
			// Layout is suspended on every container and the picture box is put in init mode, so
			// the property changes below do not trigger repeated relayouts; all of them are
			// resumed in the same order at the end.
			controlsPanel.SuspendLayout();
			((ISupportInitialize)headerImage).BeginInit();
			headerPanel.SuspendLayout();
			bottomPanel.SuspendLayout();
			buttonPanel.SuspendLayout();
			SuspendLayout();
			//
			// controlsPanel
			//
			controlsPanel.Controls.Add(bottomPanel);
			controlsPanel.Controls.Add(headerPanel);
			controlsPanel.Controls.Add(roleLabel);
			controlsPanel.Controls.Add(groupLabel);
			controlsPanel.Controls.Add(groupCombo);
			controlsPanel.Controls.Add(emailText);
			controlsPanel.Controls.Add(emailLabel);
			controlsPanel.Controls.Add(roleCombo);
			controlsPanel.Controls.Add(nameText);
			controlsPanel.Controls.Add(nameLabel);
			controlsPanel.Size = new Size(542, 275);
			//
			// roleLabel
			//
			roleLabel.AutoSize = true;
			roleLabel.Font = new Font("Tahoma", 8.25f);
			roleLabel.Location = new Point(20, 183);
			roleLabel.Name = "roleLabel";
			roleLabel.Size = new Size(63, 13);
			roleLabel.TabIndex = 23;
			roleLabel.Text = "Einladen als";
			//
			// headerDescription
			//
			headerDescription.Font = new Font("Tahoma", 8.25f);
			headerDescription.Location = new Point(71, 44);
			headerDescription.Name = "headerDescription";
			headerDescription.Size = new Size(205, 13);
			headerDescription.TabIndex = 1;
			headerDescription.Text = "Laden Sie eine Person in eine Gruppe ein.";
			//
			// groupLabel
			//
			groupLabel.AutoSize = true;
			groupLabel.Font = new Font("Tahoma", 8.25f);
			groupLabel.Location = new Point(20, 157);
			groupLabel.Name = "groupLabel";
			groupLabel.Size = new Size(147, 13);
			groupLabel.TabIndex = 21;
			groupLabel.Text = "Einladung in folgende Gruppe";
			//
			// groupCombo
			//
			groupCombo.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			// Items are TorviviaGroup objects, shown by Name.
			groupCombo.DisplayMember = "Name";
			groupCombo.DropDownStyle = ComboBoxStyle.DropDownList;
			groupCombo.Font = new Font("Tahoma", 8.25f);
			groupCombo.FormattingEnabled = true;
			groupCombo.Location = new Point(228, 154);
			groupCombo.Name = "groupCombo";
			groupCombo.Size = new Size(285, 21);
			groupCombo.TabIndex = 20;
			// Together with DisplayMember, the group list shows each group's Name and keys it by
			// Id.
			groupCombo.ValueMember = "Id";
			// Also fires when Load sets SelectedIndex, which is how a preselected group shapes the
			// role list.
			groupCombo.SelectedIndexChanged += GroupComboSelectedIndexChanged;
			//
			// headerLabel
			//
			headerLabel.Font = new Font("Tahoma", 18f);
			headerLabel.Location = new Point(69, 10);
			headerLabel.Name = "headerLabel";
			headerLabel.Size = new Size(198, 29);
			headerLabel.TabIndex = 2;
			headerLabel.Text = "Einladung senden";
			//
			// emailText
			//
			emailText.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			emailText.Font = new Font("Tahoma", 8.25f);
			emailText.Location = new Point(228, 113);
			emailText.Name = "emailText";
			emailText.Size = new Size(285, 21);
			emailText.TabIndex = 19;
			// The name box is wired to the same handler below.
			emailText.TextChanged += AnyTextTextChanged;
			//
			// emailLabel
			//
			emailLabel.AutoSize = true;
			emailLabel.Font = new Font("Tahoma", 8.25f);
			emailLabel.Location = new Point(20, 116);
			emailLabel.Name = "emailLabel";
			emailLabel.Size = new Size(157, 13);
			emailLabel.TabIndex = 18;
			emailLabel.Text = "E-Mail Adresse des Empfängers";
			//
			// okButton
			//
			okButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			// Clicking closes the dialog with DialogResult.OK.
			okButton.DialogResult = DialogResult.OK;
			// Starts disabled and is enabled only by SetOkButtonState.
			okButton.Enabled = false;
			okButton.Image = DefaultImage16.Ok;
			okButton.Location = new Point(278, 5);
			okButton.Name = "okButton";
			okButton.TabIndex = 14;
			okButton.Text = "  Senden";
			okButton.Width = 97;
			//
			// roleCombo
			//
			roleCombo.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			// Shows RoleItem.Text, the localized role name, for each item.
			roleCombo.DisplayMember = "Text";
			roleCombo.DropDownStyle = ComboBoxStyle.DropDownList;
			roleCombo.Font = new Font("Tahoma", 8.25f);
			roleCombo.FormattingEnabled = true;
			roleCombo.Location = new Point(228, 181);
			roleCombo.Name = "roleCombo";
			roleCombo.Size = new Size(285, 21);
			roleCombo.TabIndex = 22;
			//
			// nameText
			//
			nameText.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			nameText.Font = new Font("Tahoma", 8.25f);
			nameText.Location = new Point(228, 87);
			nameText.Name = "nameText";
			nameText.Size = new Size(285, 21);
			nameText.TabIndex = 17;
			nameText.TextChanged += AnyTextTextChanged;
			//
			// headerImage
			//
			headerImage.Location = new Point(11, 10);
			headerImage.Name = "headerImage";
			headerImage.Size = new Size(54, 56);
			headerImage.TabIndex = 0;
			headerImage.TabStop = false;
			//
			// headerPanel
			//
			headerPanel.BackColor = Color.White;
			headerPanel.Controls.Add(headerLabel);
			headerPanel.Controls.Add(headerDescription);
			headerPanel.Controls.Add(headerImage);
			headerPanel.Dock = DockStyle.Top;
			headerPanel.Location = new Point(0, 0);
			headerPanel.Name = "headerPanel";
			headerPanel.Size = new Size(542, 69);
			headerPanel.TabIndex = 16;
			//
			// nameLabel
			//
			nameLabel.AutoSize = true;
			nameLabel.Font = new Font("Tahoma", 8.25f);
			nameLabel.Location = new Point(20, 91);
			nameLabel.Name = "nameLabel";
			nameLabel.Size = new Size(181, 13);
			nameLabel.TabIndex = 15;
			nameLabel.Text = "Vor- und Nachname des Empfängers";
			//
			// cancelButton
			//
			cancelButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			cancelButton.DialogResult = DialogResult.Cancel;
			cancelButton.Image = DefaultImage16.Cancel;
			cancelButton.Location = new Point(400, 5);
			cancelButton.Name = "cancelButton";
			cancelButton.TabIndex = 13;
			cancelButton.Text = "  Abbre&chen";
			cancelButton.Width = 113;
			//
			// bottomPanel
			//
			bottomPanel.AutoSize = true;
			bottomPanel.AutoSizeMode = AutoSizeMode.GrowAndShrink;
			bottomPanel.Controls.Add(buttonPanel);
			bottomPanel.Dock = DockStyle.Bottom;
			bottomPanel.Location = new Point(0, 215);
			bottomPanel.Name = "bottomPanel";
			bottomPanel.Padding = new Padding(0, 0, 9, 0);
			bottomPanel.Size = new Size(542, 60);
			bottomPanel.TabIndex = 24;
			//
			// buttonPanel
			//
			buttonPanel.AutoSize = true;
			buttonPanel.AutoSizeMode = AutoSizeMode.GrowAndShrink;
			buttonPanel.ColumnCount = 3;
			// The first column takes all spare width, pushing the send and cancel buttons in
			// columns 1 and 2 to the right edge.
			buttonPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100f));
			buttonPanel.ColumnStyles.Add(new ColumnStyle());
			buttonPanel.ColumnStyles.Add(new ColumnStyle());
			buttonPanel.Controls.Add(cancelButton, 2, 0);
			buttonPanel.Controls.Add(okButton, 1, 0);
			buttonPanel.Dock = DockStyle.Fill;
			buttonPanel.Location = new Point(0, 0);
			buttonPanel.Name = "buttonPanel";
			buttonPanel.RowCount = 1;
			buttonPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 100f));
			buttonPanel.Size = new Size(533, 60);
			buttonPanel.TabIndex = 0;
			//
			// InvitationDialog
			//
			AcceptButton = okButton;
			AutoScaleDimensions = new SizeF(6f, 13f);
			CancelButton = cancelButton;
			ClientSize = new Size(552, 310);
			Name = "InvitationDialog";
			StartPosition = FormStartPosition.CenterScreen;
			Text = "invitationForm";
			// Hooked here so InvitationDialogLoad fills the lists before the form first appears.
			Load += InvitationDialogLoad;
			controlsPanel.ResumeLayout(false);
			controlsPanel.PerformLayout();
			((ISupportInitialize)headerImage).EndInit();
			headerPanel.ResumeLayout(false);
			headerPanel.PerformLayout();
			bottomPanel.ResumeLayout(false);
			bottomPanel.PerformLayout();
			buttonPanel.ResumeLayout(false);
			buttonPanel.PerformLayout();
			ResumeLayout(false);
		}

		// Anzeige im Role-ComboBox-Control.
		internal sealed class RoleItem
		{
			/// <summary>
			/// Set through an object initializer when the item is created in this dialog.
			/// </summary>
			internal Role Role;

			[LocalizationRequired]
			public string Text
			{
				get {
					// Maps each offerable role to its resource key. Owner or any other value
					// throws NotSupportedValueException, so only Guest, Editor, Designer and Admin
					// may be stored in a RoleItem.
					switch (Role) {
						case Role.Admin:	return ResourceStrings.Get("Role.Admin");
						case Role.Designer:	return ResourceStrings.Get("Role.Designer");
						case Role.Editor:	return ResourceStrings.Get("Role.Editor");
						case Role.Guest:	return ResourceStrings.Get("Role.Guest");
						default: throw new NotSupportedValueException<Role>(Role);
					}
				}
			}
		}
	}
}
