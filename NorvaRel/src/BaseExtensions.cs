/*
 * String helpers for display and input checks: byte counts shown in binary units, a fixed-shape
 * invitation pin test, and a round-trip test for date format strings.
 */
using System;
using System.Globalization;
using System.Resources;
using System.Text.RegularExpressions;
using ZALVITRO.Utilities;

namespace NorvaRel
{
	public static class BaseExtensions
	{
		public static String ToMBString(this Int64 value)
		{
			// Units are powers of 1024, and below 10 of a unit one decimal is shown; for example
			// 1536 gives 1.5 KB and 20480 gives 20 KB.
			if (Math.Abs(value) < 1L << 10)
				return value + " Byte";

			const Int32 shift0 = 10;
			var v1K = value >> shift0;
			var a1K = Math.Abs(v1K);
			if (a1K < 10)
			{
				var v1 = (Single)value / (1L << shift0);
				return v1.ToString("0.0") + " KB";
			}
			if (a1K < 1L << 10)
				return v1K + " KB";

			var v1M = v1K >> 10;
			var a1M = a1K >> 10;
			if (a1M < 10)
			{
				var v1 = (Single)v1K / (1L << 10);
				return v1.ToString("0.0") + " MB";
			}
			if (a1M < 1L << 10)
				return v1M + " MB";

			var v1G = v1M >> 10;
			var a1G = a1M >> 10;
			if (a1G < 10)
			{
				var v1 = (Single)v1M / (1L << 10);
				return v1.ToString("0.0") + " GB";
			}
			return v1G + " GB";
		}

		public static Boolean IsInvitationPin(this String pin)
		{
			return (pin != null) && (pin.Length == 16) && !Regex.IsMatch(pin, @"[^0-9a-f]");
		}

		public static Boolean IsValidDateTimeFormat(this String format)
		{
			try
			{
				DateTime now;
				// A format with no date fields parses back as today's date, so such formats are
				// rejected.
				return DateTime.TryParseExact(new DateTime(1842, 5, 5).ToString(format, CultureInfo.InvariantCulture), format, CultureInfo.InvariantCulture, DateTimeStyles.None, out now) &&
						(now.Date != DateTime.Now.Date);
			}
			catch (FormatException)
			{
				return false;
			}
		}
	}
}
