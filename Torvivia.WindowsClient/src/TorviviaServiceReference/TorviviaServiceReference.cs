using System;
using System.ComponentModel.Design;
using System.ComponentModel.Design.Serialization;
using System.Data;
using System.Drawing;
using System.Drawing.Design;
using System.Drawing.Imaging;
using System.Globalization;
using System.IO;
using JetBrains.ReSharper.Annotations;
using LanbeVo;
using LorvoMex;
using GarleVia;
using Torvivia.WindowsClient.TorviviaServiceReference;
using Torvivia.WindowsClient.Properties;
using ZALVITRO.Utilities;

namespace Torvivia.WindowsClient.TorviviaServiceReference {
	#region EnumComboBoxProperty

	/// <summary>
	/// Represents a property whose value is chosen from the values of an enum.
	/// </summary>
	/// <typeparam name="T">Must be an enum, otherwise an Exception will be thrown.</typeparam>
	public sealed class EnumComboBoxProperty<T> : TorviviaProperty
		where T : struct, IComparable, IFormattable, IConvertible {
		private readonly InputDialogGBase<T>.ComboBoxValue[] _dataSource;

		#region Constructors

		/// <summary>
		/// The generic constraint cannot demand an enum, so the check runs once per closed type, on
		/// first use; a non-enum T then fails with a type initialization exception wrapping this
		/// one.
		/// </summary>
		static EnumComboBoxProperty() {
			if (!typeof(T).IsEnum) {
				throw new ConstraintException(typeof(T).Name + " is not an enum type.");
			}
		}


		/// <summary>
		/// Creates a new <see cref="EnumComboBoxProperty{T}"/> containing all of the values of the given <paramref name="dataSource"/>.
		/// </summary>
		/// <param name="dataSource">The source of data for this combo box.</param>
		/// <param name="selectedValue">The value to select by default.</param>
		public EnumComboBoxProperty([NotNull] T[] dataSource, T selectedValue) {
			if (dataSource == null) {
				throw new ArgumentNullException("dataSource");
			} else if (dataSource.Length <= 0) {
				throw new ArgumentException("There must be at least one value in dataSource.", "dataSource");
			}

			// Duplicate values are allowed, but the selection always resolves to the first
			// matching position, so SelectedIndex can never point at a later duplicate.
			this.SelectedIndex = Array.IndexOf(dataSource, selectedValue);
			if (this.SelectedIndex < 0) {
				throw new ArgumentException("datasource must contain selectedValue.");
			}

			string typeName = typeof(T).Name + '.';
			// Each label is looked up under the key "TypeName.Value", using the invariant culture
			// so the key does not depend on the user's locale; for a value Draft of an enum Status
			// the key is "Status.Draft".
			this._dataSource = Array.ConvertAll(dataSource, val => new InputDialogGBase<T>.ComboBoxValue(ResourceStrings.Get(typeName + val.ToString(CultureInfo.InvariantCulture)), val));
			this.InputDialogImage = Images32.Properties;
		}

		/// <summary>
		/// Creates a new <see cref="EnumComboBoxProperty{T}"/> containing all of the values of <typeparamref name="T"/>.
		/// </summary>
		/// <param name="selectedValue">The value to select by default.</param>
		public EnumComboBoxProperty(T selectedValue)
			: this((T[])Enum.GetValues(typeof(T)), selectedValue) {
		}

		#endregion



		#region Overrides

		internal override string InputDialogTitle { get; set; }

		internal override string InputDialogDescription { get; set; }

		internal override string InputDialogHelpText { get; set; }

		internal override Images32 InputDialogImage { get; set; }



		public override bool Equals(TorviviaProperty other) {
			var enumProp = other as EnumComboBoxProperty<T>;
			// A null or differently typed argument reaches base.Equals as null, and that result is
			// returned before enumProp is touched. Both the selected position and the whole value
			// list must match, not only the selected value.
			if (!base.Equals(enumProp) || enumProp.SelectedIndex != this.SelectedIndex || enumProp._dataSource.Length != _dataSource.Length) return false;

			int index = _dataSource.Length;
			// Values are compared pairwise in order from the end, so the same values in a
			// different order count as unequal.
			while (--index >= 0) {
				if (!this._dataSource[index].Value.Equals(enumProp._dataSource[index].Value)) {
					return false;
				}
			}

			return true;
		}

		#endregion

		#region Properties

		public override bool Searchable {
			get { return false; }
		}

		public int SelectedIndex { get; private set; }


		#region EnumComboBoxProperty-only members

		/// <summary>
		/// Gets a read only collection of this combo box's data.
		/// </summary>
		public InputDialogGBase<T>.ComboBoxValue[] DataSource {
			get { return _dataSource; }
		}
		#endregion

		#endregion

	}
	#endregion
}


namespace Torvivia.WindowsClient.TorviviaServiceReference {
	#region IconProperty

	internal sealed class IconProperty : TorviviaProperty {
		private readonly string  _iconFilename;
		private readonly Images16 _icon16;
		private readonly Images32 _icon32;
		private readonly Images48 _icon48;

		#region Constructors

		internal IconProperty(Cache.IconContainer iconContainer) {
			this._iconFilename = iconContainer.Name;
			this._icon16 = iconContainer.Icon16;
			this._icon32 = iconContainer.Icon32;
			this._icon48 = iconContainer.Icon48;
		}

		#endregion



		#region Overrides

		internal override string InputDialogTitle {
			get { return ResourceStrings.Get("DialogImageSelection.Title"); }
		}

		internal override string InputDialogDescription {
			get { return ResourceStrings.Get("DialogImageSelection.Description"); }
		}

		internal override string InputDialogHelpText {
			get { return ResourceStrings.Get("DialogImageSelection.HelpText"); }
		}

		internal override Images32 InputDialogImage {
			get { return Images32.Properties; }
		}



		public override bool Equals(TorviviaProperty other) {
			var icon = other as IconProperty;
			// Only the 16-pixel image is compared; the 32 and 48 pixel images do not take part in
			// equality.
			return base.Equals(icon) && icon._iconFilename == _iconFilename && (this._icon16 == null ? icon._icon16 == null : this._icon16.ImageEquals(icon._icon16));
		}


		#endregion

		#region Properties

		/// <summary>
		/// Gets the filename this icon was loaded from.
		/// </summary>
		internal string IconFilename {
			get { return _iconFilename; }
		}

		internal Image Icon16 {
			get { return _icon16.ToImage(); }
		}

		internal Image Icon32 {
			get { return _icon32.ToImage(); }
		}

		internal Image Icon48 {
			get { return _icon48.ToImage(); }
		}

		#endregion



		#region Methods

		#region Set Icon

		internal void SetIcon(Guid groupId, Guid? contentId, string iconFilename, bool generateIcon = false, Image icon16 = null, Image icon32 = null, Image icon48 = null) {
			// An empty filename is sent as null.
			TorviviaIcon icon = new TorviviaIcon { OriginalFilename = iconFilename.EmptyToNull() };
			// When the server is asked to generate the icon, no image data is sent and the passed
			// images are ignored.
			if (!generateIcon) {
				// Each image is encoded as PNG with a limit of 64 KiB (65536 bytes).
				icon.Icon16 = icon16.ToByteArray(ImageFormat.Png, 1024 * 64);
				icon.Icon32 = icon32.ToByteArray(ImageFormat.Png, 1024 * 64);
				icon.Icon48 = icon48.ToByteArray(ImageFormat.Png, 1024 * 64);
			}
			// Without a content id the group itself is the target of the change.
			var response = Program.MainForm.AddMessagePredicate(ItemMessageType.IconChanged, groupId, contentId, () => ServiceClient.TorviviaServiceClient.SetIcon(new SetIconArg { ContentId = contentId.HasValue ? contentId.Value : groupId, NewIcon = icon, GenerateIcon = generateIcon }), SetIconResult.Successfully);
			switch (response.Result) {
				case SetIconResult.Successfully: break;
				default:
					new Torvivia.ClientExceptions.LogMessage(string.Format("Error: setting icon resulted '{0}' in '{1}'.", response.Result, ToString()));
					TorviviaMessageBox.ShowError("ErrorMessage.ErrorSavingIcon"); break;
			}
		}
		#endregion
		#endregion


	}
	#endregion
}

namespace Torvivia.WindowsClient.TorviviaServiceReference {
	#region NameProperty

	/// <summary>
	/// Represents a property that contains a name or a filename.
	/// </summary>
	internal sealed class NameProperty : TorviviaProperty, ISingleLineTextProperty {
		private readonly string _extension;

		#region Constructors

		/// <summary>
		/// Creates this object.
		/// </summary>
		/// <param name="value">Internal value of this property.</param>
		/// <param name="isFilename">Whether the value is a proper filename.</param>
		internal NameProperty(string value, bool isFilename) {
			if (isFilename) {
				try {
					this.PropertyDefId = PropertyDefinitionInfo.NameWithoutExt.Id;
					// For "report.pdf" the editable part is "report" and ".pdf" is kept aside to
					// be appended again when the value is saved.
					this.EditableValue = Path.GetFileNameWithoutExtension(value);
					this._extension = Path.GetExtension(value);
					// Invalid path characters throw ArgumentException; the value is then handled
					// as a plain name instead of a filename.
					return;
				} catch (ArgumentException) {
				}
			}
			// This is either a name or filename without an extension.
			this.PropertyDefId = PropertyDefinitionInfo.Name.Id;
			this.EditableValue = value;
		}
		#endregion



		#region Overrides

		internal override string InputDialogTitle {
			get { return ResourceStrings.Get("DialogNameEditing.Title"); }
		}

		internal override string InputDialogDescription {
			get { return ResourceStrings.Get("DialogNameEditing.Description"); }
		}

		internal override string InputDialogHelpText {
			get { return ResourceStrings.Get("DialogNameEditing.HelpText"); }
		}

		internal override Images32 InputDialogImage {
			get { return Images32.Properties; }
		}



		public override bool Equals(TorviviaProperty other) {
			var nameProp = other as NameProperty;
			return base.Equals(nameProp) && nameProp.EditableValue == this.EditableValue && nameProp._extension == this._extension;
		}


		public override string DisplayValue {
			get { return this.EditableValue; }
		}
		#endregion

		#region Properties

		public override bool Searchable {
			get { return true; }
		}


		/// <summary>
		/// Gets the editable part of the name, without a file extension.
		/// </summary>
		public string EditableValue { get; private set; }

		#endregion



		#region Methods

		#region SetValue

		public void SetValue(Guid contentId, Guid? groupId, string newValue) {
			// The stored extension is appended, so the user edits only the base name; for a plain
			// name it is null and leaves the value unchanged.
			newValue += _extension;
			// Test wheather the content is checked out
			var co_content = PersonalDesktop.AllContents.GetCheckedOutContent(contentId);
			// A checked-out content is always sent to the server, even if the name is unchanged,
			// after telling the user the new name appears after check-in.
			if (co_content != null) {
				// The content is checked out and it will be visible with the new name after checkin.
				TorviviaMessageBox.ShowInfo("Message.NewNameOfCheckedOutContentVisibleAfterCheckin", System.Windows.Forms.MessageBoxIcon.Information);
			} else if (Cache.Names.Get(contentId, emptyGuidResourceId: "Name.System") == newValue) {
				// the content name was already set the set value
				return;
			}
			// Without a group the call goes straight to the service; with one it runs through the
			// main form's message handling. When the content is the group itself, no separate
			// content id is passed.
			var response = groupId == null ? ServiceClient.TorviviaServiceClient.SetName(new SetNameArg { ContentId = contentId, NewName = newValue })
											: Program.MainForm.AddMessagePredicate(ItemMessageType.NameChanged, groupId.Value, groupId.Value == contentId ? (Guid?)null : contentId.ToNullable(), () => ServiceClient.TorviviaServiceClient.SetName(new SetNameArg { ContentId = contentId, NewName = newValue }), SetNameResult.Successfully);
			switch (response.Result) {
				case SetNameResult.NameExists:
					TorviviaMessageBox.ShowError("ErrorMessage.ErrorNameExists"); break;
				case SetNameResult.ReadonlyUserDocCountExceeded:
					TorviviaMessageBox.ShowError("Error.ReadonlyUserDocCountExceeded"); break;
				case SetNameResult.Successfully: break;
				default:
					// Any result not handled above is logged along with this property's text, then
					// shown to the user as a generic error.
					new Torvivia.ClientExceptions.LogMessage(string.Format("Error: setting content name resulted '{0}' in '{1}'.", response.Result, ToString()));
					TorviviaMessageBox.ShowError("ErrorMessage.ErrorChangingName"); break;
			}
		}
		#endregion
		#endregion
	}
	#endregion
}
