/*
 * Holds color names as string constants, so code that needs a color name as text can use a
 * compiler-checked identifier instead of a typed literal. Every constant except Empty holds
 * exactly its own identifier, so nameof(ColorName.Coral) and ColorName.Coral yield the same
 * string. The class only supplies text: it does not parse, validate or convert any name.
 */
using System.Diagnostics.CodeAnalysis;
using JetBrains.ReSharper.Annotations;

namespace ZALVITRO.FormsUtilities
{
    // ReSharper disable InconsistentNaming
    [PublicAPI]
    public static class ColorName
    {
        /// <summary>
        /// Each member is const, so the compiler copies its value into every assembly that
        /// references it. Changing a value here reaches a consuming assembly only after that
        /// assembly is rebuilt, while callers see a newly added name as soon as they recompile
        /// against this one.
        /// </summary>
        [PublicAPI] public const string AliceBlue = "AliceBlue";
        [PublicAPI] public const string AntiqueWhite = "AntiqueWhite";
        /// <summary>
        /// Aqua and Cyan are separate constants with different strings, so an ordinal comparison
        /// against one never matches the other; the same holds for Fuchsia and Magenta.
        /// </summary>
        [PublicAPI] public const string Aqua = "Aqua";
        [PublicAPI] public const string Aquamarine = "Aquamarine";
        [PublicAPI] public const string Azure = "Azure";
        [PublicAPI] public const string Beige = "Beige";
        [PublicAPI] public const string Bisque = "Bisque";
        [PublicAPI] public const string Black = "Black";
        [PublicAPI] public const string BlanchedAlmond = "BlanchedAlmond";
        /// <summary>
        /// Values are in Pascal case, and C# string equality is ordinal and case-sensitive by
        /// default. A lowercase "blue" from input does not equal Blue unless the comparison passes
        /// something like StringComparison.OrdinalIgnoreCase.
        /// </summary>
        [PublicAPI] public const string Blue = "Blue";
        [PublicAPI] public const string BlueViolet = "BlueViolet";
        [PublicAPI] public const string Brown = "Brown";
        [PublicAPI] public const string BurlyWood = "BurlyWood";
        [PublicAPI] public const string CadetBlue = "CadetBlue";
        [PublicAPI] public const string Chartreuse = "Chartreuse";
        [PublicAPI] public const string Chocolate = "Chocolate";
        [PublicAPI] public const string Coral = "Coral";
        [PublicAPI] public const string CornflowerBlue = "CornflowerBlue";
        [PublicAPI] public const string Cornsilk = "Cornsilk";
        [PublicAPI] public const string Crimson = "Crimson";
        [PublicAPI] public const string Cyan = "Cyan";
        [PublicAPI] public const string DarkBlue = "DarkBlue";
        [PublicAPI] public const string DarkCyan = "DarkCyan";
        [PublicAPI] public const string DarkGoldenrod = "DarkGoldenrod";
        /// <summary>
        /// Every gray-family name here uses the spelling Gray: DarkGray, DarkSlateGray, DimGray,
        /// Gray, LightGray, LightSlateGray and SlateGray. A lookup spelled Grey matches none of
        /// them.
        /// </summary>
        [PublicAPI] public const string DarkGray = "DarkGray";
        [PublicAPI] public const string DarkGreen = "DarkGreen";
        [PublicAPI] public const string DarkKhaki = "DarkKhaki";
        [PublicAPI] public const string DarkMagenta = "DarkMagenta";
        [PublicAPI] public const string DarkOliveGreen = "DarkOliveGreen";
        [PublicAPI] public const string DarkOrange = "DarkOrange";
        [PublicAPI] public const string DarkOrchid = "DarkOrchid";
        [PublicAPI] public const string DarkRed = "DarkRed";
        [PublicAPI] public const string DarkSalmon = "DarkSalmon";
        [PublicAPI] public const string DarkSeaGreen = "DarkSeaGreen";
        [PublicAPI] public const string DarkSlateBlue = "DarkSlateBlue";
        [PublicAPI] public const string DarkSlateGray = "DarkSlateGray";
        [PublicAPI] public const string DarkTurquoise = "DarkTurquoise";
        [PublicAPI] public const string DarkViolet = "DarkViolet";
        [PublicAPI] public const string DeepPink = "DeepPink";
        [PublicAPI] public const string DeepSkyBlue = "DeepSkyBlue";
        [PublicAPI] public const string DimGray = "DimGray";
        [PublicAPI] public const string DodgerBlue = "DodgerBlue";
        /// <summary>
        /// Empty is the one constant whose value is not its own identifier. Code that derives
        /// values from identifiers, for example through nameof or field names, must handle it apart
        /// from the color entries.
        /// </summary>
        [PublicAPI] public const string Empty = "";
        [PublicAPI] public const string Firebrick = "Firebrick";
        [PublicAPI] public const string FloralWhite = "FloralWhite";
        [PublicAPI] public const string ForestGreen = "ForestGreen";
        [PublicAPI] public const string Fuchsia = "Fuchsia";
        [PublicAPI] public const string Gainsboro = "Gainsboro";
        [PublicAPI] public const string GhostWhite = "GhostWhite";
        /// <summary>
        /// These are public const fields of a static class, so
        /// typeof(ColorName).GetFields(BindingFlags.Public | BindingFlags.Static) returns them as
        /// literal fields, and GetRawConstantValue gives each string. That list includes Empty.
        /// </summary>
        [PublicAPI] public const string Gold = "Gold";
        [PublicAPI] public const string Goldenrod = "Goldenrod";
        [PublicAPI] public const string Gray = "Gray";
        [PublicAPI] public const string Green = "Green";
        [PublicAPI] public const string GreenYellow = "GreenYellow";
        [PublicAPI] public const string Honeydew = "Honeydew";
        [PublicAPI] public const string HotPink = "HotPink";
        [PublicAPI] public const string IndianRed = "IndianRed";
        [PublicAPI] public const string Indigo = "Indigo";
        [PublicAPI] public const string Ivory = "Ivory";
        [PublicAPI] public const string Khaki = "Khaki";
        [PublicAPI] public const string Lavender = "Lavender";
        [PublicAPI] public const string LavenderBlush = "LavenderBlush";
        [PublicAPI] public const string LawnGreen = "LawnGreen";
        [PublicAPI] public const string LemonChiffon = "LemonChiffon";
        [PublicAPI] public const string LightBlue = "LightBlue";
        [PublicAPI] public const string LightCoral = "LightCoral";
        [PublicAPI] public const string LightCyan = "LightCyan";
        /// <summary>
        /// At 20 characters (Light 5 + Goldenrod 9 + Yellow 6), this is the longest value in the
        /// class. Anything that stores or shows these names in a fixed-width field needs room for
        /// at least that many.
        /// </summary>
        [PublicAPI] public const string LightGoldenrodYellow = "LightGoldenrodYellow";
        [PublicAPI] public const string LightGreen = "LightGreen";
        [PublicAPI] public const string LightGray = "LightGray";
        [PublicAPI] public const string LightPink = "LightPink";
        [PublicAPI] public const string LightSalmon = "LightSalmon";
        [PublicAPI] public const string LightSeaGreen = "LightSeaGreen";
        [PublicAPI] public const string LightSkyBlue = "LightSkyBlue";
        [PublicAPI] public const string LightSlateGray = "LightSlateGray";
        [PublicAPI] public const string LightSteelBlue = "LightSteelBlue";
        [PublicAPI] public const string LightYellow = "LightYellow";
        [PublicAPI] public const string Lime = "Lime";
        [PublicAPI] public const string LimeGreen = "LimeGreen";
        [PublicAPI] public const string Linen = "Linen";
        [PublicAPI] public const string Magenta = "Magenta";
        [PublicAPI] public const string Maroon = "Maroon";
        [PublicAPI] public const string MediumAquamarine = "MediumAquamarine";
        [PublicAPI] public const string MediumBlue = "MediumBlue";
        [PublicAPI] public const string MediumOrchid = "MediumOrchid";
        [PublicAPI] public const string MediumPurple = "MediumPurple";
        [PublicAPI] public const string MediumSeaGreen = "MediumSeaGreen";
        [PublicAPI] public const string MediumSlateBlue = "MediumSlateBlue";
        [PublicAPI] public const string MediumSpringGreen = "MediumSpringGreen";
        [PublicAPI] public const string MediumTurquoise = "MediumTurquoise";
        [PublicAPI] public const string MediumVioletRed = "MediumVioletRed";
        [PublicAPI] public const string MidnightBlue = "MidnightBlue";
        [PublicAPI] public const string MintCream = "MintCream";
        [PublicAPI] public const string MistyRose = "MistyRose";
        [PublicAPI] public const string Moccasin = "Moccasin";
        [PublicAPI] public const string NavajoWhite = "NavajoWhite";
        [PublicAPI] public const string Navy = "Navy";
        [PublicAPI] public const string OldLace = "OldLace";
        [PublicAPI] public const string Olive = "Olive";
        [PublicAPI] public const string OliveDrab = "OliveDrab";
        [PublicAPI] public const string Orange = "Orange";
        [PublicAPI] public const string OrangeRed = "OrangeRed";
        [PublicAPI] public const string Orchid = "Orchid";
        [PublicAPI] public const string PaleGoldenrod = "PaleGoldenrod";
        [PublicAPI] public const string PaleGreen = "PaleGreen";
        [PublicAPI] public const string PaleTurquoise = "PaleTurquoise";
        [PublicAPI] public const string PaleVioletRed = "PaleVioletRed";
        [PublicAPI] public const string PapayaWhip = "PapayaWhip";
        [PublicAPI] public const string PeachPuff = "PeachPuff";
        [PublicAPI] public const string Peru = "Peru";
        [PublicAPI] public const string Pink = "Pink";
        [PublicAPI] public const string Plum = "Plum";
        [PublicAPI] public const string PowderBlue = "PowderBlue";
        [PublicAPI] public const string Purple = "Purple";
        [PublicAPI] public const string Red = "Red";
        [PublicAPI] public const string RosyBrown = "RosyBrown";
        [PublicAPI] public const string RoyalBlue = "RoyalBlue";
        [PublicAPI] public const string SaddleBrown = "SaddleBrown";
        [PublicAPI] public const string Salmon = "Salmon";
        [PublicAPI] public const string SandyBrown = "SandyBrown";
        [PublicAPI] public const string SeaGreen = "SeaGreen";
        [PublicAPI] public const string SeaShell = "SeaShell";
        [PublicAPI] public const string Sienna = "Sienna";
        [PublicAPI] public const string Silver = "Silver";
        [PublicAPI] public const string SkyBlue = "SkyBlue";
        [PublicAPI] public const string SlateBlue = "SlateBlue";
        [PublicAPI] public const string SlateGray = "SlateGray";
        [PublicAPI] public const string Snow = "Snow";
        [PublicAPI] public const string SpringGreen = "SpringGreen";
        [PublicAPI] public const string SteelBlue = "SteelBlue";
        [PublicAPI] public const string Tan = "Tan";
        [PublicAPI] public const string Teal = "Teal";
        [PublicAPI] public const string Thistle = "Thistle";
        [PublicAPI] public const string Tomato = "Tomato";
        /// <summary>
        /// ExtendedWindowStyle also has a member named Transparent, an int flag unrelated to this
        /// string. Code that imports both classes with using static must qualify the name to avoid
        /// an ambiguity error.
        /// </summary>
        [PublicAPI] public const string Transparent = "Transparent";
        [PublicAPI] public const string Turquoise = "Turquoise";
        [PublicAPI] public const string Violet = "Violet";
        [PublicAPI] public const string Wheat = "Wheat";
        [PublicAPI] public const string White = "White";
        [PublicAPI] public const string WhiteSmoke = "WhiteSmoke";
        [PublicAPI] public const string Yellow = "Yellow";
        /// <summary>
        /// A new name goes in as another public const string. Keeping its value equal to its
        /// identifier preserves the nameof equivalence that every entry but Empty follows.
        /// </summary>
        [PublicAPI] public const string YellowGreen = "YellowGreen";
    }
}
