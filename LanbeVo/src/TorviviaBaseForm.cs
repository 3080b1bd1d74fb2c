/*
 * Defines a base form, built on BorderlessForm, that keeps its appearance and window-style
 * settings in private fields and exposes them as designer-visible properties. The constructor
 * copies the field defaults into the inherited Form properties. After that, setters such as
 * OuterBorderColor, MaximizeBox, MinimizeBox, AutoScaleMode, StartPosition and MinimumSize write
 * both the field and the inherited property in one chained assignment, and their getters return
 * the field. The other colour and flag properties only store their value, and nothing in this
 * class reads them.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ZALVITRO.FormsUtilities.Controls;
using JetBrains.ReSharper.Annotations;

namespace LanbeVo
{
	public class TorviviaBaseForm : BorderlessForm
	{
		/// <summary>
		/// Has no initializer, so it starts false and the constructor turns the inherited minimize
		/// button off.
		/// </summary>
		private bool _minimizeBox;
		private Color _outerBorderColor = Color.Gray;

		private Color _borderColor = Color.SlateGray;
		private Color _titleBarColor = Color.SlateGray;
		private Color _innerBackColor = Color.White;
		private bool _resizable = true;
		private bool _closeBox = true;
		private bool _maximizeBox = true;
		private bool _maximizable = true;
		private bool _showTitle = true;
		private AutoScaleMode _autoScaleMode = AutoScaleMode.Font;
		private FormStartPosition _startPosition = FormStartPosition.CenterParent;
		/// <summary>
		/// Lower size limit in pixels: width 120, height 35. It is applied through base.MinimumSize
		/// in the constructor and in the setter.
		/// </summary>
		private Size _minSize = new Size(120, 35);

		/// <summary>
		/// Protected, so the form is created only through a subclass. Each line pushes a field's
		/// start value into the inherited property, so getters that read the fields match the real
		/// window before any setter runs.
		/// </summary>
		protected TorviviaBaseForm()
		{
			BackColor = _outerBorderColor;
			AutoScaleMode = _autoScaleMode;
			StartPosition = _startPosition;
			base.MaximizeBox = _maximizeBox;
			base.MinimizeBox = _minimizeBox;
			MinimumSize = _minSize;
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[Category("Appearance")]
		[Description("The color of the outer border.")]
		[PublicAPI]
		[DefaultValue(typeof(Color), "DarkSlateGray")]
		[Browsable(true)]
		[EditorBrowsable(EditorBrowsableState.Always)]
		public Color OuterBorderColor
		{
			get { return _outerBorderColor; }
			// The outer border colour is the form's own BackColor. The chained assignment stores
			// the value in the field and then in BackColor. Assigning BackColor directly leaves
			// the field unchanged.
			set { BackColor = _outerBorderColor = value; }
		}

		/// <summary>
		/// Hidden from the property grid and from designer serialization, so the colour is set
		/// through OuterBorderColor. The accessors pass straight through to the base property.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Category("Appearance")]
		[PublicAPI]
		[DefaultValue(typeof(Color), "DarkSlateGray")]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public new Color BackColor
		{
			get { return base.BackColor; }
			set { base.BackColor = value; }
		}

		[PublicAPI]
		[EditorBrowsable(EditorBrowsableState.Always)]
		[Category("Appearance")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[DefaultValue(typeof(Color), "SlateGray")]
		[Browsable(true)]
		public virtual Color BorderColor
		{
			get { return _borderColor; }
			set { _borderColor = value; }
		}

		[Category("Appearance")]
		[PublicAPI]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[DefaultValue(typeof(Color), "SlateGray")]
		[Browsable(true)]
		[EditorBrowsable(EditorBrowsableState.Always)]
		public virtual Color TitleBarColor
		{
			get { return _titleBarColor; }
			set { _titleBarColor = value; }
		}

		[Browsable(true)]
		[PublicAPI]
		[Category("Appearance")]
		[DefaultValue(typeof(Color), "White")]
		[EditorBrowsable(EditorBrowsableState.Always)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public virtual Color InnerBackColor
		{
			get { return _innerBackColor; }
			set { _innerBackColor = value; }
		}

		[Category("WindowStyle")]
		[Description("Bestimmt ob die Größe des Formulars verändert werden kann.")]
		[PublicAPI]
		[DefaultValue(true)]
		[Browsable(true)]
		[EditorBrowsable(EditorBrowsableState.Always)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public bool Resizable
		{
			get { return _resizable; }
			set { _resizable = value; }
		}

		[Browsable(true)]
		[Category("WindowStyle")]
		[Description("Bestimmt ob das Formular geschlossen werden kann.")]
		[PublicAPI]
		[DefaultValue(true)]
		[EditorBrowsable(EditorBrowsableState.Always)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public virtual bool CloseBox
		{
			get { return _closeBox; }
			set { _closeBox = value; }
		}

		[Browsable(false)]
		[Category("WindowStyle")]
		[Description("Wird nicht unterstützt.")]
		[PublicAPI]
		[DefaultValue(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public new bool HelpButton
		{
			// Always reports false, and every assignment throws NotSupportedException, even an
			// assignment of false.
			get { return false; }
			set { throw new System.NotSupportedException(); }
		}

		[DefaultValue(true)]
		[PublicAPI]
		public virtual bool MaximizeBox
		{
			get { return _maximizeBox; }
			// Updates the field and the inherited MaximizeBox together, so the getter and the
			// title-bar button agree.
			set { base.MaximizeBox = _maximizeBox = value; }
		}

		[PublicAPI]
		[DefaultValue(false)]
		public virtual bool MinimizeBox
		{
			get { return _minimizeBox; }
			set { base.MinimizeBox = _minimizeBox = value; }
		}

		[Category("WindowStyle")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[Description("Bestimmt ob das Formular maximiert werden kann.")]
		[PublicAPI]
		[DefaultValue(true)]
		[Browsable(true)]
		[EditorBrowsable(EditorBrowsableState.Always)]
		public virtual bool Maximizable
		{
			get { return _maximizable; }
			set { _maximizable = value; }
		}

		[PublicAPI]
		[EditorBrowsable(EditorBrowsableState.Always)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[Category("WindowStyle")]
		[Description("Bestimmt ob der Formular-Titel angezeigt wird.")]
		[Browsable(true)]
		[DefaultValue(true)]
		public virtual bool ShowTitle
		{
			get { return _showTitle; }
			set { _showTitle = value; }
		}

		[DefaultValue(AutoScaleMode.Font)]
		[PublicAPI]
		public new AutoScaleMode AutoScaleMode
		{
			get { return _autoScaleMode; }
			set { base.AutoScaleMode = _autoScaleMode = value; }
		}

		[DefaultValue(FormStartPosition.CenterParent)]
		[PublicAPI]
		public new FormStartPosition StartPosition
		{
			get { return _startPosition; }
			// The base value decides where the window first appears.
			set { base.StartPosition = _startPosition = value; }
		}

		[DefaultValue(typeof(Size), "120, 35")]
		[PublicAPI]
		public new Size MinimumSize
		{
			get { return _minSize; }
			// Example: with the default of 120, 35, the user cannot shrink the window below 120
			// pixels wide or 35 pixels high.
			set { base.MinimumSize = _minSize = value; }
		}
	}
}
