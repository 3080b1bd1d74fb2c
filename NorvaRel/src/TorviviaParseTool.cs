/*
 * Guesses what a typed string means: a bare year, a year with month, a full date, and a number,
 * each returned through nullable outputs. Dates are tried first, chosen by length. The same text
 * is then read as a number after stripping one currency sign and normalizing two decimal places.
 */
using System;
using System.Globalization;
using System.Text;
using System.Text.RegularExpressions;
using ZALVITRO.Utilities;

namespace NorvaRel
{
	public static class TorviviaParseTool
	{
		private static class GroupName
		{
			public const String Year = "year";
			public const String Month = "month";
			public const String Day = "day";
			public const String Separator = "sep";
			public const String Number = "number";
			public const String Decimals = "decimals";
		}

		private const String YearPattern = @"(?:175[3-9])" +	//1753-1759
											@"|(?:17[6-9][0-9])" +	//1760-1799
											@"|(?:1[89][0-9]{2,2})" +	//1800-1999
											@"|(?:[2-8][0-9]{3,3})" +	//2000-8999
											@"|(?:9[0-8][0-9]{2,2})" +	//9000-9899
											@"|(?:99[0-8][0-9])" +	//9900-9989
											@"|(?:999[0-8])";	//9990-9998

		private const String MonthPattern = @"(?:1[0-2])" +	//10-12
											@"|(?:0?[1-9])";	//01-09

		private const String DayPattern = @"(?:3[01])" +	//30-31
											@"|(?:[12][0-9])" +	//10-29
											@"|(?:0?[1-9])";	//01-09

		private static readonly Regex YearRegex = new Regex(@"\A" + YearPattern + @"\z");
		private static readonly Regex YearAndMonthRegex = new Regex(@"\A(?:(?:(?<year>" + YearPattern + @")[-./](?<month>" + MonthPattern + @"))" +
																	@"|(?:(?<month>" + MonthPattern + @")[-./](?<year>" + YearPattern + @")))\z");
		/// <summary>
		/// Alternatives are tried in order, so day-first wins over month-first: 03/12/2024 is day 3
		/// month 12, while 12/31/2024 falls through to month 12 day 31. Both separators must match.
		/// </summary>
		private static readonly Regex Date = new Regex(@"\A(?:(?:(?<year>" + YearPattern + @")(?<sep>[-./])(?<month>" + MonthPattern + @")\k<sep>(?<day>" + DayPattern + @"))" +
														@"|(?:(?<day>" + DayPattern + @")(?<sep>[-./])(?<month>" + MonthPattern + @")\k<sep>(?<year>" + YearPattern + @"))" +
														@"|(?:(?<month>" + MonthPattern + @")(?<sep>[/])(?<day>" + DayPattern + @")\k<sep>(?<year>" + YearPattern + @")))\z");
		private static readonly Regex TwoDecimalsNumber = new Regex(@"\A(?<" + GroupName.Number + @">-?[0-9]+)[,.](?<" + GroupName.Decimals + @">[0-9]{2,2})\z");

		public static void Parse(String value, out Int32? year, out Int32? month, out Int32? day, out Decimal? number)
		{
			year = null;
			month = null;
			day = null;
			number = null;

			var length = value.GetLength();
			if (length <= 0)
				return;

			// A four-digit year in range sets both year and number, as with 2023; any other four
			// characters, such as 1700, are only read as a number.
			if (length == 4)
			{
				if (YearRegex.IsMatch(value))
				{
					year = Int32.Parse(value);
					number = year;
					return;
				}
			}
			else if ((length == 6) || (length == 7))
			{
				var r = YearAndMonthRegex.Match(value);
				if (r.Success)
				{
					year = Int32.Parse(r.Groups[GroupName.Year].Value);
					month = Int32.Parse(r.Groups[GroupName.Month].Value);
				}
			}
			// A year-month result skips the full-date try, and a date is kept only if it exists,
			// so 2024-02-30 sets nothing.
			if ((length > 4) && !year.HasValue)
			{
				var r = Date.Match(value);
				if (r.Success)
				{
					var y = Int32.Parse(r.Groups[GroupName.Year].Value);
					var m = Int32.Parse(r.Groups[GroupName.Month].Value);
					var d = Int32.Parse(r.Groups[GroupName.Day].Value);
					try
					{
						new DateTime(y, m, d);
						year = y;
						month = m;
						day = d;
					}
					catch (ArgumentException)
					{	// ignored
					}
				}
			}

			if (length > 1)
			{
				// One currency sign at either end is dropped, so '$12.50' becomes '12.50'.
				if (Char.GetUnicodeCategory(value[0]) == UnicodeCategory.CurrencySymbol)
					value = value.Substring(1);
				else if (Char.GetUnicodeCategory(value[length - 1]) == UnicodeCategory.CurrencySymbol)
					value = value.Substring(0, length - 1);
			}

			var m2 = TwoDecimalsNumber.Match(value);
			if (m2.Success)
			{
				// Exactly two decimals after a comma or dot are rebuilt with the current culture's
				// separator, so '12,50' and '12.50' parse to the same value.
				value = new StringBuilder(length).Append(m2.Groups[GroupName.Number].Value)
													.Append(CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator)
													.Append(m2.Groups[GroupName.Decimals].Value).ToString();
			}
					
			Decimal d2;
			// Other forms are left to the current culture's parser, so how thousands separators
			// are read depends on that culture.
			if (Decimal.TryParse(value, out d2))
				number = d2;
		}
	}
}
