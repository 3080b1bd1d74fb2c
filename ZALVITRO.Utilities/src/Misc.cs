/*
 * Shared value types and constants: a rectangle given by four integer edges, fixed durations in
 * seconds, and common string literals. The literals carry the PublicAPI annotation so that code
 * analysis treats them as used.
 */
using JetBrains.ReSharper.Annotations;

namespace ZALVITRO.Utilities {
	/// <summary>
	/// As a struct with default sequential layout, its fields sit in memory in the declared order
	/// Left, Top, Right, Bottom.
	/// </summary>
	public struct RECT {
		public int Left;
		public int Top;
		public int Right;
		public int Bottom;
	}

	#region Constants

	/// <summary>
	/// Durations are whole seconds: for example, HalfDay is 12 × 3600 = 43200.
	/// </summary>
	public static class Seconds {
		public const int One = 1;
		public const int Two = 2;
		public const int Five = 5;
		public const int Ten = 10;
		public const int HalfMinute = 30;
		public const int OneMinute = 60;
		public const int TwoMinutes = 120;
		public const int FiveMinutes = 300;
		public const int TenMinutes = 600;
		public const int QuarterHour = 900;
		public const int HalfHour = 1800;
		public const int OneHour = 3600;
		public const int HalfDay = 43200;
		public const int OneDay = 86400;
	}

	public static class SpecialString {
		[PublicAPI] public const string Empty = "";
		[PublicAPI] public const string Asterisk = "*";
		[PublicAPI] public const string DotAsterisk = ".*";
		[PublicAPI] public const string Period = ".";
		[PublicAPI] public const string UnitSeparator = "\u001F";
		[PublicAPI] public const string DoublePeriod = "..";
		[PublicAPI] public const string Zero = "0";
		[PublicAPI] public const string CommaSpace = ", ";
		[PublicAPI] public const string ColonSpace = ": ";
		[PublicAPI] public const string SemicolonSpace = "; ";
		[PublicAPI] public const string Space = " ";
		[PublicAPI] public const string CariageReturn = "\r";
		[PublicAPI] public const string LineFeed = "\n";
		/// <summary>
		/// Joining two constants yields a compile-time constant, so NewLine is always the
		/// two-character sequence \r\n on every platform.
		/// </summary>
		[PublicAPI] public const string NewLine = CariageReturn + LineFeed;
		[PublicAPI] public const string DoubleQuotes = "\"";
	}

	#endregion
}
