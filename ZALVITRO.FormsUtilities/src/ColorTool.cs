using System;
using System.Collections.Generic;
using System.Drawing;
using JetBrains.ReSharper.Annotations;

namespace ZALVITRO.FormsUtilities
{
  public static class ColorTool
  {
    #region static defaults
    private static readonly Dictionary<string,Color> KnownColors;
    static ColorTool()
    {
      KnownColors = new Dictionary<string, Color>();
      foreach( KnownColor value in Enum.GetValues( typeof(KnownColor) ) )
      {
        Color color = Color.FromKnownColor(value);
        // Indexer assignment lets a later KnownColor with the same ARGB replace an earlier one, so
        // each key keeps the last matching enum entry.
        KnownColors[ color.A + "." + color.R + "." + color.G + "." + color.B ] = color;
      }
    }
    #endregion


    /// <summary>Returns a named <see cref="Color"/> structure if the source color is known, the source otherwise.</summary>
    [PublicAPI]public static Color AsKnownColor( this Color color )
    {
      Color knownColor;
      return KnownColors.TryGetValue(color.A + "." + color.R + "." + color.G + "." + color.B, out knownColor)
        ? knownColor
        : color;
    }
  }
}
