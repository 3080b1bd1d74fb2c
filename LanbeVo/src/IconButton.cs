/*
 * Builds a flat button whose designer-visible properties shadow the base ones with cached fields
 * and their own defaults: white back color, 24 by 24 size, 2-pixel margin, and auto-size on with
 * grow-and-shrink. Each shadowing setter writes the cached field and the base property in one
 * assignment. The constructor pushes every default into the base so the DefaultValue attributes
 * match what is really shown. Flat appearance settings go through a nested wrapper that forwards
 * each value to the base FlatAppearance. The size fields are re-read from the base whenever
 * SizeChanged fires.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ZALVITRO.FormsUtilities.Controls;
using JetBrains.ReSharper.Annotations;

namespace LanbeVo
{
	public class IconButton : FlatButton
	{
		#region Properties

		/// <summary>
		/// Gives this class, its subclasses and the nested wrapper access to the base
		/// FlatAppearance, because the public FlatAppearance name is shadowed below.
		/// </summary>
		protected FlatButtonAppearance BaseFlatAppearance
		{
			get { return base.FlatAppearance; }
		}

		private readonly TorviviaFlatButtonAppearance _flatAppearance;

		/// <summary>
		/// Content serialization makes the designer write out the wrapper's individual properties,
		/// since the property itself has no setter.
		/// </summary>
		[PublicAPI]
		[Category("Appearance")]
		[Browsable(true)]
		[EditorBrowsable(EditorBrowsableState.Always)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public new TorviviaFlatButtonAppearance FlatAppearance
		{
			get { return _flatAppearance; }
		}

		private Color _backColor = Color.White;
		/// <summary>
		/// This is virtual so a subclass can restate only its default; the getter reads the cached
		/// field rather than the base property.
		/// </summary>
		[PublicAPI]
		[DefaultValue(typeof(Color), "White")]
		public virtual new Color BackColor
		{
			get { return _backColor; }
			set { base.BackColor = _backColor = value; }
		}

		private bool _useVisualStyleBackColor;
		[PublicAPI]
		[DefaultValue(false)]
		public new bool UseVisualStyleBackColor
		{
			get { return _useVisualStyleBackColor; }
			set { base.UseVisualStyleBackColor = _useVisualStyleBackColor = value; }
		}

		private Padding _margin = new Padding(2, 2, 2, 2);
		[PublicAPI]
		[DefaultValue(typeof(Padding), "2, 2, 2, 2")]
		public new Padding Margin
		{
			get { return _margin; }
			set { base.Margin = _margin = value; }
		}



		private int _width = 24;
		[PublicAPI]
		[DefaultValue(24)]
		[Category("Layout")]
		[Browsable(true)]
		[EditorBrowsable(EditorBrowsableState.Always)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public new int Width
		{
			// This returns the cached value, which OnSizeChanged refreshes, so it reports the new
			// width once SizeChanged has fired.
			get { return _width; }
			set { base.Width = _width = value; }
		}

		private int _height = 24;
		[PublicAPI]
		[DefaultValue(24)]
		[Category("Layout")]
		[Browsable(true)]
		[EditorBrowsable(EditorBrowsableState.Always)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public new int Height
		{
			get { return _height; }
			set { base.Height = _height = value; }
		}

		[PublicAPI]
		[Category("Layout")]
		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[DefaultValue(typeof(Size), "24, 24")]
		public new Size Size
		{
			// Unlike Width and Height, this getter reads the base size directly.
			get { return base.Size; }
			set
			{
				_width = value.Width;
				_height = value.Height;
				base.Size = value;
			}
		}

		private bool _autoSize = true;
		[PublicAPI]
		[DefaultValue(true)]
		[RefreshProperties(RefreshProperties.All)]
		public new bool AutoSize
		{
			get { return _autoSize; }
			set { base.AutoSize = _autoSize = value; }
		}

		/// <summary>
		/// This is left at the enum's zero value, GrowAndShrink, which matches the DefaultValue
		/// attribute.
		/// </summary>
		private AutoSizeMode _autoSizeMode;
		[PublicAPI]
		[DefaultValue(AutoSizeMode.GrowAndShrink)]
		[RefreshProperties(RefreshProperties.All)]
		public new AutoSizeMode AutoSizeMode
		{
			get { return _autoSizeMode; }
			set { base.AutoSizeMode = _autoSizeMode = value; }
		}

		/// <summary>
		/// Resyncs the cached fields after a layout or auto-size change, then lets the base raise
		/// SizeChanged so subscribers see the updated values.
		/// </summary>
		protected override void OnSizeChanged(EventArgs e)
		{
			// For example, if auto-size grows the button from 24 to 40 pixels wide, _width is 40
			// before any SizeChanged subscriber runs.
			_width = base.Width;
			_height = base.Height;
			base.OnSizeChanged(e);
		}

		#region Tooltip

		private readonly IContainer _components = new Container();

		private ToolTip _buttonToolTip;
		public string ToolTip
		{
			set
			{
				// Null or empty text before any tooltip exists creates nothing; once a tooltip
				// exists, even empty text is passed on to SetToolTip.
				if (string.IsNullOrEmpty(value))
				{
					if (_buttonToolTip == null)
						return;
				}
				else if (_buttonToolTip == null)
					_buttonToolTip = new ToolTip(_components) { InitialDelay = 300 };

				_buttonToolTip.SetToolTip(this, value);
			}
		}
		#endregion

		#endregion

		#region Events
		#endregion

		#region Constructors

		public IconButton()
		{
			// The wrapper is created first so its field defaults (a 1-pixel dark gray border and
			// empty colors) can be copied into the base appearance.
			_flatAppearance = new TorviviaFlatButtonAppearance(this);
			BaseFlatAppearance.BorderSize = _flatAppearance.BorderSize;
			BaseFlatAppearance.BorderColor = _flatAppearance.BorderColor;
			BaseFlatAppearance.CheckedBackColor = _flatAppearance.CheckedBackColor;
			BaseFlatAppearance.MouseDownBackColor = _flatAppearance.MouseDownBackColor;
			BaseFlatAppearance.MouseOverBackColor = _flatAppearance.MouseOverBackColor;

			// Each property is assigned its own field so the shadowing setters push these defaults
			// into the base; otherwise the base would keep its own defaults while the getters
			// report these.
			BackColor = _backColor;
			UseVisualStyleBackColor = _useVisualStyleBackColor;
			Margin = _margin;
			Size = new Size(_width, _height);
			AutoSize = _autoSize;
			AutoSizeMode = _autoSizeMode;
		}

		#endregion

		#region Dispose

		protected override void Dispose(bool disposing)
		{
			// The tooltip container is disposed only on an explicit dispose, not from a finalizer.
			if (disposing)
				_components.Dispose();

			base.Dispose(disposing);
		}
		#endregion

		#region Classes

		protected sealed class TorviviaFlatButtonAppearanceConverter : ExpandableObjectConverter
		{
			public override object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, Type destinationType)
			{
				// Text conversion yields an empty string, so the property grid shows the
				// expandable appearance entry with no summary text.
				return destinationType == typeof(string) ? string.Empty : base.ConvertTo(context, culture, value, destinationType);
			}
		}

		[TypeConverter(typeof(TorviviaFlatButtonAppearanceConverter))]
		public sealed class TorviviaFlatButtonAppearance
		{
			private readonly IconButton _button;

			internal TorviviaFlatButtonAppearance(IconButton button)
			{
				_button = button;
			}

			/// <summary>
			/// Each setter here also writes the base FlatAppearance, so the wrapper and the button
			/// stay in step.
			/// </summary>
			private int _borderSize = 1;
			[PublicAPI]
			[DefaultValue(1)]
			[Browsable(true)]
			[EditorBrowsable(EditorBrowsableState.Always)]
			public int BorderSize
			{
				get { return _borderSize; }
				set { _button.BaseFlatAppearance.BorderSize = _borderSize = value; }
			}

			private Color _borderColor = Color.DarkGray;
			[PublicAPI]
			[DefaultValue(typeof(Color), "DarkGray")]
			[Browsable(true)]
			[EditorBrowsable(EditorBrowsableState.Always)]
			public Color BorderColor
			{
				get { return _borderColor; }
				set { _button.BaseFlatAppearance.BorderColor = _borderColor = value; }
			}

			private Color _checkedBackColor;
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

		#endregion
	}
}
