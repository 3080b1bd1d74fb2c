using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ZALVITRO.FormsUtilities;
using ZALVITRO.Utilities;
using JetBrains.ReSharper.Annotations;

namespace LanbeVo
{
	/// <summary>
	/// Icon button that flips Checked on every click and shows CheckedImage or UncheckedImage to
	/// match; its size defaults to 22 x 22.
	/// </summary>
	public sealed class CheckBoxButton : IconButton
	{
		#region Properties

		/// <summary>
		/// Separate wrapper from the base class's, with a border size of 0 and no border colour as
		/// its defaults.
		/// </summary>
		private readonly TorviviaCheckBoxButtonAppearance _flatAppearance;

		/// <summary>
		/// Get the border and fill colors to use for the different mouse states.
		/// </summary>
		[PublicAPI]
		[Category("Appearance")]
		[Browsable(true)]
		[EditorBrowsable(EditorBrowsableState.Always)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public new TorviviaCheckBoxButtonAppearance FlatAppearance
		{
			get { return _flatAppearance; }
		}

		private int _width = 22;
		[PublicAPI]
		[DefaultValue(22)]
		[Category("Layout")]
		[Browsable(true)]
		[EditorBrowsable(EditorBrowsableState.Always)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public new int Width
		{
			get { return base.Width; }
			set { base.Width = _width = value; }
		}

		private int _height = 22;
		[PublicAPI]
		[DefaultValue(22)]
		[Category("Layout")]
		[Browsable(true)]
		[EditorBrowsable(EditorBrowsableState.Always)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public new int Height
		{
			get { return base.Height; }
			set { base.Height = _height = value; }
		}

		[PublicAPI]
		[Category("Layout")]
		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[DefaultValue(typeof(Size), "22, 22")]
		public new Size Size
		{
			get { return base.Size; }
			set
			{
				_width = value.Width;
				_height = value.Height;
				base.Size = value;
			}
		}

		[PublicAPI]
		[DefaultValue(false)]
		[Category("Behavior")]
		public bool Checked
		{
			get { return _checked; }
			set
			{
				// The image is reassigned even when the value is unchanged, so the image setters
				// can call this to refresh the shown image without raising an event.
				var changed = value != _checked;
				_checked = value;
				base.Image = _checked ? _checkedImage : _uncheckedImage;

				if (changed)
					CheckedChanged.InvokeEvent(this, () => new CheckedChangedEventArgs(value));
			}
		}

		[WinFormsDescription(WinFormsProperty.CheckBoxCheckedChanged)]
		[PublicAPI]
		[PropertyChangedCategory]
		public event EventHandler<CheckedChangedEventArgs> CheckedChanged;

		private bool _checked;
		private Image _checkedImage;

		[PublicAPI]
		[Category("Appearance")]
		[RefreshProperties(RefreshProperties.All)]
		public Image CheckedImage
		{
			get { return _checkedImage; }
			set
			{
				_checkedImage = value;
				// Reapplies the current state so a new image shows at once without toggling
				// Checked.
				Checked = _checked;
			}
		}

		private Image _uncheckedImage;

		[PublicAPI]
		[Category("Appearance")]
		[RefreshProperties(RefreshProperties.All)]
		public Image UncheckedImage
		{
			get { return _uncheckedImage; }
			set
			{
				_uncheckedImage = value;
				Checked = _checked;
			}
		}

		/// <summary>
		/// Hides the Image properties from the designer, as this is managed internally.
		/// </summary>
		[PublicAPI]
		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public new Image Image
		{
			// Getter only; the displayed image comes only from the Checked setter.
			get { return base.Image; }
		}

		/// <summary>
		/// Overriden to set the default back color to Color.Transparent
		/// </summary>
		[PublicAPI]
		[DefaultValue(typeof(Color), "Transparent")]
		public override Color BackColor
		{
			get { return base.BackColor; }
			set { base.BackColor = value; }
		}

		#endregion

		#region Events

		private void OnClick(Object sender, EventArgs args)
		{
			Checked = !Checked;
		}
		#endregion

		#region Constructors

		public CheckBoxButton()
		{
			// Width and Height are set first so the cached fields hold 22 before Size is applied
			// at the end.
			Width = 22;
			Height = 22;
			Click += OnClick;

			_flatAppearance = new TorviviaCheckBoxButtonAppearance(this);
			BaseFlatAppearance.BorderSize = _flatAppearance.BorderSize;
			BaseFlatAppearance.BorderColor = _flatAppearance.BorderColor;
			BaseFlatAppearance.CheckedBackColor = _flatAppearance.CheckedBackColor;
			BaseFlatAppearance.MouseDownBackColor = _flatAppearance.MouseDownBackColor;
			BaseFlatAppearance.MouseOverBackColor = _flatAppearance.MouseOverBackColor;

			// Assigned after the base constructor, which set White, so Transparent becomes the
			// starting colour.
			BackColor = Color.Transparent;
			Size = new System.Drawing.Size(_width, _height);
		}
		#endregion

		#region Classes

		[TypeConverter(typeof(TorviviaFlatButtonAppearanceConverter))]
		[PublicAPI]
		public sealed class TorviviaCheckBoxButtonAppearance
		{
			private readonly CheckBoxButton _button;

			internal TorviviaCheckBoxButtonAppearance(CheckBoxButton button)
			{
				_button = button;
			}

			private int _borderSize;
			/// <summary>
			/// Get or set the border size, in pixels, to use when the control is drawn with the flat appearance.
			/// </summary>
			[PublicAPI]
			[DefaultValue(0)]
			[Browsable(true)]
			[EditorBrowsable(EditorBrowsableState.Always)]
			public int BorderSize
			{
				get { return _borderSize; }
				set { _button.BaseFlatAppearance.BorderSize = _borderSize = value; }
			}

			private Color _borderColor;
			/// <summary>
			/// Get or set the border color to use when the control is drawn with the flat appearance.
			/// </summary>
			[PublicAPI]
			[DefaultValue(typeof(Color), "")]
			[Browsable(true)]
			[EditorBrowsable(EditorBrowsableState.Always)]
			public Color BorderColor
			{
				get { return _borderColor; }
				set { _button.BaseFlatAppearance.BorderColor = _borderColor = value; }
			}

			private Color _checkedBackColor;
			/// <summary>
			/// Get or set the color to use when the control is checked and has the flat appearance.
			/// </summary>
			[PublicAPI]
			[DefaultValue(typeof(Color), "")]
			[Browsable(true)]
			[EditorBrowsable(EditorBrowsableState.Always)]
			public Color CheckedBackColor
			{
				get { return _checkedBackColor; }
				set { _button.BaseFlatAppearance.CheckedBackColor = _checkedBackColor = value; }
			}

			private Color _mouseDownBackColor;
			/// <summary>
			/// Get or set the color to use when the control is in the pressed state and has the flat appearance.
			/// </summary>
			[PublicAPI]
			[DefaultValue(typeof(Color), "")]
			[Browsable(true)]
			[EditorBrowsable(EditorBrowsableState.Always)]
			public Color MouseDownBackColor
			{
				get { return _mouseDownBackColor; }
				set { _button.BaseFlatAppearance.MouseDownBackColor = _mouseDownBackColor = value; }
			}

			private Color _mouseOverBackColor;
			/// <summary>
			/// Get or set the color to use when the control has the flat appearance and the user points to it with the mouse.
			/// </summary>
			[PublicAPI]
			[DefaultValue(typeof(Color), "")]
			[Browsable(true)]
			[EditorBrowsable(EditorBrowsableState.Always)]
			public Color MouseOverBackColor
			{
				get { return _mouseOverBackColor; }
				set { _button.BaseFlatAppearance.MouseOverBackColor = _mouseOverBackColor = value; }
			}
		}

		public sealed class CheckedChangedEventArgs : ValueChangedEventArgs<bool>
		{
			/// <summary>
			/// Only a bool toggle ends here, so the old value is always the opposite of the new
			/// one: true gives old false and new true.
			/// </summary>
			public CheckedChangedEventArgs(bool newValue) : base(!newValue, newValue) { }
		}

		#endregion
	}
}
