/*
 * Shows the export options (target folder, version, properties, folder structure, format) in a
 * dialog and keeps them in TorviviaClientSettings. LoadView fills four drop-down lists with
 * setting wrapper objects, applies the stored values through LoadSettings, then places the lists
 * in settingsContainer. Each wrapper holds one enum value and displays a localized string built
 * from that value's name; the property setters pick list items by matching that text. On OK the
 * controller runs the export, the current choices are stored, and the dialog closes only if the
 * export reported success.
 */
using System;
using System.Linq;
using System.Runtime.Serialization;
using System.Windows.Forms;
using LanbeVo;
using LorvoMex;
using ZALVITRO.FormsUtilities.Controls;

namespace Torvivia.WindowsClient
{
	/// <summary>
	/// Shows the export settings.
	/// </summary>
	public partial class ExportDialog
		: TorviviaClientForm, IExportView
	{
		/// <summary>
		/// Must be called before the OK button is clicked, because OkButtonClick calls the
		/// controller without a null check.
		/// </summary>
		public void SetController(ExportController controller)
		{
			_controller = controller;
		}

		/// <summary>
		/// Gets or sets the export path.
		/// </summary>
		/// <value>
		/// The export path.
		/// </value>
		public string ExportPath
		{
			get { return browseExportPath.SelectedPath; }
			set { browseExportPath.SetPath(value); }
		}

		/// <summary>
		/// Gets or sets the version.
		/// </summary>
		/// <value>
		/// The version.
		/// </value>
		public SettingVersion Version
		{
			// Falls back to Current when nothing is selected, for example after a setter found no
			// matching item.
			get { return _versionCbx.SelectedItem as SettingVersion ?? new SettingVersion(SettingVersion.Version.Current); }
			// Items are found by their display text; if none matches, FindStringExact returns -1
			// and the selection is cleared. A null value leaves the current selection unchanged.
			set { if (value != null) { _versionCbx.SelectedIndex = _versionCbx.FindStringExact(value.ToString()); } }
		}

		/// <summary>
		/// Gets or sets the folder structure.
		/// </summary>
		/// <value>
		/// The folder structure.
		/// </value>
		public SettingFolderStructure FolderStructure
		{
			// The fallback BasedOnMagnets is the same item that LoadView preselects at index 1.
			get { return _folderCbx.SelectedItem as SettingFolderStructure ?? new SettingFolderStructure(SettingFolderStructure.FolderStructure.BasedOnMagnets); }
			set { if (value != null) { _folderCbx.SelectedIndex = _folderCbx.FindStringExact(value.ToString()); } }
		}

		/// <summary>
		/// Gets or sets the format.
		/// </summary>
		/// <value>
		/// The format.
		/// </value>
		public SettingFormat Format
		{
			// Falls back to None when nothing is selected, even though LoadView preselects
			// Original.
			get { return _formatCbx.SelectedItem as SettingFormat ?? new SettingFormat(SettingFormat.Format.None); }
			set { if (value != null) { _formatCbx.SelectedIndex = _formatCbx.FindStringExact(value.ToString()); } }
		}

       /// <summary>
        /// Sets the resources.
        /// </summary>
        protected override void SetResources()
		{
			// Replaces the fixed texts assigned in InitializeComponent with localized strings.
			Text = ResourceStrings.Get("ExportDialog.Title");
			okButton.Text = ResourceStrings.Get("ButtonText.Ok");
			cancelButton.Text = ResourceStrings.Get("ButtonText.Cancel");
			settingsContainer.Caption = ResourceStrings.Get("ExportDialog.ExportSettingsTitle");
			browseExportPath.BrowserTitleText = ResourceStrings.Get("ExportDialog.BrowsePath");
		}

       /// <summary>
        /// Loads the view.
        /// </summary>
        public void LoadView()
		{
			// Replaces the images assigned in InitializeComponent.
			okButton.Image = Images16.Ok.Image;
			cancelButton.Image = Images16.Cancel.Image;

			_versionCbx.Items.Add(new SettingVersion(SettingVersion.Version.Current));
			_versionCbx.Items.Add(new SettingVersion(SettingVersion.Version.All));
			_versionCbx.Items.Add(new SettingVersion(SettingVersion.Version.First));
			// Index 0 selects Current; the other lists also get a default selection before the
			// stored settings are applied.
			_versionCbx.SelectedIndex = 0;

			_propertiesCbx.Items.Add(new SettingProperties(SettingProperties.Properties.None));
			_propertiesCbx.Items.Add(new SettingProperties(SettingProperties.Properties.XML));
			_propertiesCbx.Items.Add(new SettingProperties(SettingProperties.Properties.AllColumnsCsv));
			_propertiesCbx.Items.Add(new SettingProperties(SettingProperties.Properties.AllColumnsTxt));
			_propertiesCbx.SelectedIndex = 0;

			_folderCbx.Items.Add(new SettingFolderStructure(SettingFolderStructure.FolderStructure.None));
			_folderCbx.Items.Add(new SettingFolderStructure(SettingFolderStructure.FolderStructure.BasedOnMagnets));
			_folderCbx.SelectedIndex = 1;

			_formatCbx.Items.Add(new SettingFormat(SettingFormat.Format.None));
			_formatCbx.Items.Add(new SettingFormat(SettingFormat.Format.Original));
			_formatCbx.Items.Add(new SettingFormat(SettingFormat.Format.PDF));
			_formatCbx.Items.Add(new SettingFormat(SettingFormat.Format.PDFWithAnnotations));
			_formatCbx.SelectedIndex = 1;

			// Must run after the lists are filled, because the setters can only select items that
			// already exist.
			LoadSettings();
			
			// The lists are added to the container only after their selection has been set.
			settingsContainer.SetChangeSettingsLinkLabel(new TorviviaLinkLabel { Text = ResourceStrings.Get("ExportDialog.ChangeExportSettings") });
			settingsContainer.Add(new TorviviaSimpleContainerItem(ResourceStrings.Get("ExportDialog.SettingVersion"), _versionCbx));
			settingsContainer.Add(new TorviviaSimpleContainerItem(ResourceStrings.Get("ExportDialog.SettingProperties"), _propertiesCbx));
			settingsContainer.Add(new TorviviaSimpleContainerItem(ResourceStrings.Get("ExportDialog.SettingFolders"), _folderCbx));
			settingsContainer.Add(new TorviviaSimpleContainerItem(ResourceStrings.Get("ExportDialog.SettingFormat"), _formatCbx));
		}

		/// <summary>
		/// Gets or sets the properties.
		/// </summary>
		/// <value>
		/// The properties.
		/// </value>
		public SettingProperties Properties
		{
			get { return _propertiesCbx.SelectedItem as SettingProperties ?? new SettingProperties(SettingProperties.Properties.None); }
			set { if (value != null) { _propertiesCbx.SelectedIndex = _propertiesCbx.FindStringExact(value.ToString()); } }
		}

		readonly ComboBoxEx _versionCbx = new ComboBoxEx { DropDownStyle = ComboBoxStyle.DropDownList};
		readonly ComboBoxEx _propertiesCbx = new ComboBoxEx { DropDownStyle = ComboBoxStyle.DropDownList };
		readonly ComboBoxEx _folderCbx = new ComboBoxEx { DropDownStyle = ComboBoxStyle.DropDownList };
		readonly ComboBoxEx _formatCbx = new ComboBoxEx { DropDownStyle = ComboBoxStyle.DropDownList };

		/// <summary>
		/// Null until SetController is called.
		/// </summary>
		ExportController _controller;

		public ExportDialog()
		{
			InitializeComponent();
		}

		void LoadSettings()
		{
			// If no export path is stored, the user's desktop folder is used.
			ExportPath = TorviviaClientSettings.ExportPath ?? Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
			Version = TorviviaClientSettings.ExportVersion;
			FolderStructure = TorviviaClientSettings.ExportFolderStructure;
			Format = TorviviaClientSettings.ExportFormat;
			Properties = TorviviaClientSettings.ExportProperties;
		}

		void UpdateClientSettings()
		{
			// Stores all five current values; an unmatched stored value comes back here as the
			// getter's fallback.
			TorviviaClientSettings.ExportPath = ExportPath;
			TorviviaClientSettings.ExportFolderStructure = FolderStructure;
			TorviviaClientSettings.ExportFormat = Format;
			TorviviaClientSettings.ExportProperties = Properties;
			TorviviaClientSettings.ExportVersion = Version;
		}

		void OkButtonClick(object sender, EventArgs e)
		{
			// The export runs first with the current dialog values, which the controller
			// presumably reads through IExportView.
			var result = _controller.Export();

			// Settings are stored whether or not the export succeeded.
			UpdateClientSettings();

			// On failure DialogResult is not set, so the dialog stays open and the user can change
			// the settings.
			if (result)
				DialogResult = DialogResult.OK;
		}

		#region SettingVersion
		/// <summary>
		/// Only CurrentValue is marked for serialization; the display text is always rebuilt from
		/// resources.
		/// </summary>
		[DataContract]
		public class SettingVersion
		{
			public enum Version
			{
				Current,
				All,
				First
			}

			[DataMember]
			public readonly Version CurrentValue;

			public SettingVersion(Version v)
			{
				CurrentValue = v;
			}

			public override string ToString()
			{
				// The resource key is built from the enum name, for example All gives
				// "ExportDialog.Version.All".
				return ResourceStrings.Get("ExportDialog.Version." + CurrentValue);
			}
		}
		#endregion

		#region SettingProperties
		[DataContract]
		public class SettingProperties
		{
			public enum Properties
			{
				None,
				XML,
				AllColumnsCsv,
				AllColumnsTxt
			}

			[DataMember]
			public readonly Properties CurrentValue;

			public SettingProperties(Properties v)
			{
				CurrentValue = v;
			}

			public override string ToString()
			{
				// For example, XML gives the key "ExportDialog.Properties.XML".
				return ResourceStrings.Get("ExportDialog.Properties." + CurrentValue);
			}
		}
		#endregion

		#region SettingFolderStructure
		[DataContract]
		public class SettingFolderStructure
		{
			public enum FolderStructure
			{
				None,
				BasedOnMagnets
			}

			[DataMember]
			public readonly FolderStructure CurrentValue;

			public SettingFolderStructure(FolderStructure v)
			{
				CurrentValue = v;
			}

			public override string ToString()
			{
				// For example, BasedOnMagnets gives the key "ExportDialog.Folder.BasedOnMagnets".
				return ResourceStrings.Get("ExportDialog.Folder." + CurrentValue);
			}
		}
		#endregion

		#region SettingFormat
		[DataContract]
		public class SettingFormat
		{
			public enum Format
			{
				None,
				Original,
				PDF,
				PDFWithAnnotations
			}

			[DataMember]
			public readonly Format CurrentValue;

			public SettingFormat(Format v)
			{
				CurrentValue = v;
			}

			public override string ToString()
			{
				// For example, PDFWithAnnotations gives the key
				// "ExportDialog.Format.PDFWithAnnotations"; renaming an enum member changes both
				// the key and the text used for matching.
				return ResourceStrings.Get("ExportDialog.Format." + CurrentValue);
			}
		}
		#endregion
	}
}
