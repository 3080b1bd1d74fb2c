using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace NorvaRel
{
	/// <summary>
	/// Makros stand between two '#': a field as its id in 32 hex digits (#id#), a stamp field makro
	/// as its name, an argument after the first ':' and a default value after '|'
	/// (#currentdate:yyyy.MM.dd#, #inputbox:ALIAS|default#).
	/// </summary>
	public static class TorviviaStringTool
	{
		private const Char MakroChar = '#';

		private static readonly Regex FieldMakro = new Regex(@"\A[0-9a-fA-F]{32}\z");
		private static readonly Regex EmailAddress = new Regex(@"\A[^@\s]+@[^@\s]+\.[^@\s.]+\z");
		private static readonly Regex SearchTerm = new Regex(@"""(?<term>[^""]*)""|(?<term>[^\s""]+)");

		public static String ToMakro(this Guid id)
		{
			return MakroChar + id.ToString("N") + MakroChar;
		}

		public static String ToMakro(String makroName, String parameter)
		{
			return MakroChar + makroName + (parameter == null ? String.Empty : ":" + parameter) + MakroChar;
		}

		/// <summary>
		/// Text between field makros becomes static values; a '#' that opens no makro stays text.
		/// </summary>
		public static VisualStampRowMakro[] SplitVisualStampRowMakros(String text)
		{
			return Split(text, makro => FieldMakro.IsMatch(makro) ? new VisualStampRowMakro(new Guid(makro)) : null,
				staticValue => new VisualStampRowMakro(staticValue));
		}

		/// <summary>
		/// Makro names are case-insensitive; a makro that is not recognised stays a static value.
		/// </summary>
		public static StampFieldMakro[] SplitStampFieldMakros(this String value)
		{
			return Split(value, ParseStampFieldMakro, staticValue => new StampFieldMakro(staticValue));
		}

		private static StampFieldMakro ParseStampFieldMakro(String makro)
		{
			String defaultValue = null, argument = null;
			var pos = makro.IndexOf('|');
			if (pos >= 0)
			{
				defaultValue = makro.Substring(pos + 1);
				makro = makro.Substring(0, pos);
			}
			pos = makro.IndexOf(':');
			if (pos >= 0)
			{
				argument = makro.Substring(pos + 1);
				makro = makro.Substring(0, pos);
			}
			switch (makro.ToLowerInvariant())
			{
				case StampFieldMakro.MakroName.Username:
					return argument == null ? new StampFieldMakro(StampFieldMakro.Type.Username, null, defaultValue) : null;
				case StampFieldMakro.MakroName.PreviousValue:
					return argument == null ? new StampFieldMakro(StampFieldMakro.Type.PreviousValue, null, defaultValue) : null;
				case StampFieldMakro.MakroName.CurrentDate:
					return new StampFieldMakro(argument == null ? StampFieldMakro.Type.CurrentDate : StampFieldMakro.Type.FormattedCurrentDate, argument, defaultValue);
				case StampFieldMakro.MakroName.UserInput:
					return new StampFieldMakro(argument == null ? StampFieldMakro.Type.UserInput : StampFieldMakro.Type.NamedUserInput, argument, defaultValue);
				default:
					return null;
			}
		}

		/// <summary>
		/// Walks the text; parse gets each candidate between two '#' and gives null for no makro.
		/// Plain text, with the '#' of every candidate not taken, goes to makeStatic.
		/// </summary>
		private static T[] Split<T>(String text, Func<String, T> parse, Func<String, T> makeStatic) where T : class
		{
			var result = new List<T>();
			if (String.IsNullOrEmpty(text))
				return result.ToArray();
			var staticStart = 0;
			var start = text.IndexOf(MakroChar);
			while (start >= 0)
			{
				var end = text.IndexOf(MakroChar, start + 1);
				if (end < 0)
					break;
				var makro = parse(text.Substring(start + 1, end - start - 1));
				if (makro == null)
				{
					start = end;
					continue;
				}
				if (start > staticStart)
					result.Add(makeStatic(text.Substring(staticStart, start - staticStart)));
				result.Add(makro);
				staticStart = end + 1;
				start = text.IndexOf(MakroChar, staticStart);
			}
			if (staticStart < text.Length)
				result.Add(makeStatic(text.Substring(staticStart)));
			return result.ToArray();
		}

		public static Boolean IsValidEmailAddress(String email)
		{
			return email != null && EmailAddress.IsMatch(email.Trim());
		}

		/// <summary>
		/// Blanks separate the terms, double quotes keep a phrase together. entireTerm comes back
		/// tidied: the terms separated by one blank, phrases quoted. With booleanOperators the words
		/// AND, OR and NOT mark the query as boolean.
		/// </summary>
		public static String[] SplitSearchTerms(ref String entireTerm, out Boolean isBooleanQuery, Boolean booleanOperators)
		{
			var terms = new List<String>();
			var tidied = new List<String>();
			isBooleanQuery = false;
			foreach (Match match in SearchTerm.Matches(entireTerm ?? String.Empty))
			{
				var term = match.Groups["term"].Value.Trim();
				if (term.Length == 0)
					continue;
				var quoted = match.Value[0] == '"';
				terms.Add(term);
				tidied.Add(quoted ? "\"" + term + "\"" : term);
				if (booleanOperators && !quoted && (term == "AND" || term == "OR" || term == "NOT"))
					isBooleanQuery = true;
			}
			entireTerm = String.Join(" ", tidied);
			return terms.ToArray();
		}
	}
}
