/*
 * Appearance settings for a visual stamp, shown in a property grid with localized labels through
 * LocalizedPropertiesObject. The constructor sets the same values that the DefaultValue attributes
 * declare, so a fresh instance matches the grid's defaults.
 */
using System.ComponentModel;
using System.Drawing;
using ZALVITRO.FormsUtilities;
using GarleVia;
using JetBrains.ReSharper.Annotations;


namespace Torvivia.WindowsClient
{
  public sealed class VisualStampAppearance : LocalizedPropertiesObject
  {
    private Color _borderColor;
    private Color _backColor;


    public VisualStampAppearance()
    {
      // These must match the DefaultValue attributes below, or the grid would treat a new instance
      // as changed.
      BorderWidth = 2;
      BorderColor = Color.Black;
      BackColor = Color.LightGray;
      Transparency = Transparency.High;
    }


    [PublicAPI]
    [DefaultValue((byte)2)]
    public byte BorderWidth { get; set; }


    [DefaultValue(typeof(Color), "Black")]
    [PublicAPI]
    public Color BorderColor
    {
      get { return _borderColor; }
      // Any color other than Color.Transparent is forced to alpha 255 before AsKnownColor, e.g.
      // ARGB (128, 255, 0, 0) is stored from (255, 255, 0, 0).
      set { _borderColor = value == Color.Transparent ? value : ColorTool.AsKnownColor(Color.FromArgb(255, value)); }
    }


    [PublicAPI]
    [DefaultValue(typeof(Color), "LightGray")] // ReSharper disable once MemberCanBePrivate.Global
    public Color BackColor
    {
      get { return _backColor; }
      // Same opacity rule as BorderColor.
      set { _backColor = value == Color.Transparent ? value : ColorTool.AsKnownColor(Color.FromArgb(255, value)); }
    }


    /// <summary>
    /// The converter shows the enum values as localized text in the grid.
    /// </summary>
    [TypeConverter(typeof(LocalizableEnumConverter))]
    [PublicAPI]
    [DefaultValue(Transparency.High)]
    public Transparency Transparency { get; set; }
  }
}
