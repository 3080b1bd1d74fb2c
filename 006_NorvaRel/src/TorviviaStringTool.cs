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
			var result = new List<VisualStampRowMakro>();
			Split(text, makro =>
			{
				if (makro == null || !FieldMakro.IsMatch(makro))
					return false;
				result.Add(new VisualStampRowMakro(new Guid(makro)));
				return true;
			}, staticValue => result.Add(new VisualStampRowMakro(staticValue)));
			return result.ToArray();
		}

		/// <summary>
		/// Makro names are case-insensitive; a makro that is not recognised stays a static value.
		/// </summary>
		public static StampFieldMakro[] SplitStampFieldMakros(this String value)
		{
			var result = new List<StampFieldMakro>();
			Split(value, makro =>
			{
				if (makro == null)
					return false;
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
				StampFieldMakro.Type type;
				switch (makro.ToLowerInvariant())
				{
					case StampFieldMakro.MakroName.Username:
						type = StampFieldMakro.Type.Username;
						break;
					case StampFieldMakro.MakroName.PreviousValue:
						type = StampFieldMakro.Type.PreviousValue;
						break;
					case StampFieldMakro.MakroName.CurrentDate:
						type = argument == null ? StampFieldMakro.Type.CurrentDate : StampFieldMakro.Type.FormattedCurrentDate;
						break;
					case StampFieldMakro.MakroName.UserInput:
						type = argument == null ? StampFieldMakro.Type.UserInput : StampFieldMakro.Type.NamedUserInput;
						break;
					default:
						return false;
				}
				if (argument != null && (type == StampFieldMakro.Type.Username || type == StampFieldMakro.Type.PreviousValue))
					return false;
				result.Add(new StampFieldMakro(type, argument, defaultValue));
				return true;
			}, staticValue => result.Add(new StampFieldMakro(staticValue)));
			return result.ToArray();
		}

		/// <summary>
		/// Walks the text; tryMakro gets each candidate between two '#' and returns whether it took
		/// it. Pieces of plain text, with the '#' of every candidate not taken, go to addStatic.
		/// </summary>
		private static void Split(String text, Func<String, Boolean> tryMakro, Action<String> addStatic)
		{
			if (String.IsNullOrEmpty(text))
				return;
			var staticStart = 0;
			var start = text.IndexOf(MakroChar);
			while (start >= 0)
			{
				var end = text.IndexOf(MakroChar, start + 1);
				if (end < 0)
					break;
				if (tryMakro(text.Substring(start + 1, end - start - 1)))
				{
					if (start > staticStart)
						addStatic(text.Substring(staticStart, start - staticStart));
					staticStart = end + 1;
					start = text.IndexOf(MakroChar, staticStart);
				}
				else
					start = end;
			}
			if (staticStart < text.Length)
				addStatic(text.Substring(staticStart));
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
