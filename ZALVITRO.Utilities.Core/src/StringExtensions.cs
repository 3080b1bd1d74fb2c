namespace ZALVITRO.Utilities
{
	using System;
	using System.Collections.Generic;
	using System.ComponentModel.DataAnnotations;
	using System.Diagnostics.CodeAnalysis;
	using System.Text;
	using JetBrains.ReSharper.Annotations;
	using Range = System.ComponentModel.DataAnnotations.RangeAttribute;
	using Re = System.Text.RegularExpressions.Regex;
	using ReOpts = System.Text.RegularExpressions.RegexOptions;
	using Annotations = JetBrains.Annotations;

	/// <summary>
	/// Provides a set of static methods for processing strings.
	/// </summary>
	public static class StringExtensions
	{
		/// <summary>
		/// Returns the length of the specified string or 0 if the specified string is null.
		/// </summary>
		/// <param name="s">A string for which to determine the length.</param>
		/// <returns>An integral value greater than or equal to 0.</returns>
		[Annotations.Pure]
		[PublicAPI]
		// ReSharper disable once ReturnsStringLengthValueFromStringCheck
		public static int GetLength([CanBeNull] this string s)
		{
			return s == null ? 0 : s.Length;
		}

		/// <summary>
		/// Returns the specified string instance or an empty string if the specified string is null.
		/// </summary>
		/// <param name="s">a string instance.</param>
		/// <returns>S if it's not null or empty string.</returns>
		[NotNull]
		[PublicAPI]
		[Annotations.Pure]
		public static string NullToEmpty([CanBeNull] this string s)
		{
			return s ?? string.Empty;
		}

		/// <summary>
		/// Returns null if the specified string instance is null or the specified string instance if it
		/// is not null or an empty string.
		/// </summary>
		/// <param name="s">A string instance.</param>
		/// <returns>Null if the specified string instance is null or empty.</returns>
		[Annotations.Pure]
		[Annotations.ContractAnnotation("null=>null; notnull=>canbenull; =>notnull,s:notnull; =>null")]
		[PublicAPI]
		public static string EmptyToNull([CanBeNull] this string s)
		{
			return string.IsNullOrEmpty(s) ? null : s;
		}

		/// <summary>
		/// Returns a string instance if it is not null or an empty string or the specified default value instance.
		/// </summary>
		/// <param name="s">A string instance.</param>
		/// <param name="defaultValue">A string used as the default value.</param>
		/// <returns>The specified default value if the specified string instance is null or empty.</returns>
		[Annotations.Pure]
		[Annotations.ContractAnnotation
		("s:null,defaultValue:null=>null; defaultValue:notnull=>notnull; s:notnull,defaultValue:null=>canbenull")]
		[PublicAPI]
		public static string EmptyToDefault([CanBeNull] this string s, string defaultValue)
		{
			return string.IsNullOrEmpty(s) ? defaultValue : s;
		}

		/// <summary>
		/// Results null if the specified string is null or contains only white-space characters, or the non-null string
		/// with the white-space characters removed from its start and end, otherwise.
		/// </summary>
		/// <param name="s">A string instance.</param>
		/// <returns>A string containing characters that remain after all white-space characters have been
		/// removed from the start and end of the specified string; null if there are no such characters.</returns>
		[Annotations.Pure]
		[PublicAPI]
		[Annotations.ContractAnnotation("null=>null; notnull=>canbenull; =>notnull,s:notnull; =>null")]
		public static string TrimToNull([CanBeNull] this string s)
		{
			// The assignment inside the condition reuses s for the trimmed value, so a string of
			// only white space such as "   " trims to length 0 and yields null.
			return s != null && (s = s.Trim()).Length != 0 ? s : null;
		}

		/// <summary>
		/// Returns the specified string instance with the white-space characters
		/// removed from its start and end or an empty string if the specified string is null.
		/// </summary>
		/// <param name="s">A string instance.</param>
		/// <returns>The trimmed string, or an empty string if the specified string is null.</returns>
		[NotNull]
		[PublicAPI]
		[Annotations.Pure]
		public static string TrimToEmpty([CanBeNull] this string s)
		{
			return s != null ? s.Trim() : string.Empty;
		}

		/// <summary>
		/// Indicates whether the specified string instance is either null or an empty string.
		/// </summary>
		/// <param name="s">The <see cref="String"/> instance to check.</param>
		/// <returns>True if the value parameter is null or an empty string  (""); otherwise, false.</returns>
		[Annotations.Pure]
		[Annotations.ContractAnnotation("null=>true; =>false,s:notnull; =>true")]
		[PublicAPI]
		public static bool IsNullOrEmpty([CanBeNull] this string s)
		{
			// ReSharper disable once AssignNullToNotNullAttribute
			return string.IsNullOrEmpty(s);
		}

		/// <summary>
		/// Returns the first letter in a string.
		/// </summary>
		/// <param name="s">The string to process.</param>
		/// <param name="defaultChar">The char to be returned if a letter is not found or the string contains no chars.</param>
		/// <param name="characterConversion">The conversion to apply to the letter found.</param>
		/// <param name="onlyFirstChar">Specify 'true' to execute the check only on the first char of the string.</param>
		[Annotations.Pure]
		[PublicAPI]
		public static char FirstLetter([CanBeNull] this string s, char defaultChar = '\0', CharacterConversion characterConversion = CharacterConversion.None, bool onlyFirstChar = false)
		{
			// A null or empty string skips the scan and returns defaultChar.
			if (!string.IsNullOrEmpty(s))
			{
				// ReSharper disable once LoopCanBeConvertedToQuery
				foreach (char c in s)
				{
					if (char.IsLetter(c))
					{
						// char.ToLower and char.ToUpper use the current culture.
						switch (characterConversion)
						{
							case CharacterConversion.ToLower:
								return char.ToLower(c);

							case CharacterConversion.ToUpper:
								return char.ToUpper(c);

							default:
								return c;
						}                        
					}

					// This check comes after the letter test, so the first char is still examined.
					// With onlyFirstChar, "1abc" returns defaultChar instead of 'a'.
					if (onlyFirstChar)
					{
						break;
					}
				}
			}

			return defaultChar;
		}

		/// <summary>
		///	<para>
		///		Returns a copy of the specified string with all characters matching the specified predicate removed.
		///	</para>
		/// </summary>
		/// <param name="s">A string from which to remove invalid characters.</param>
		/// <param name="match">A <see cref="System.Predicate{T}"/> used to determine if a given <see cref="System.Char"/> instance
		/// is valid or invalid.</param>
		/// <returns>A new <see cref="System.String"/> instance if the specified <paramref name="s"/> is not null or empty and
		/// <paramref name="match"/> is not null; otherwise, the value of the <paramref name="s"/> argument.</returns>
		[Annotations.Pure]
		[PublicAPI]
		[Annotations.ContractAnnotation("s:null=>null; s:notnull=>notnull")]
		public static string RemoveInvalidChars([CanBeNull] this string s, Predicate<char> match)
		{
			// A null match is treated as "nothing to remove", so s comes back unchanged, not
			// copied.
			if (string.IsNullOrEmpty(s) || match == null)
			{
				return s;
			}

			// The capacity of s.Length is an upper bound because chars are only ever dropped.
			var sb = new StringBuilder(s.Length);
			foreach (char ch in s)
			{
				// The predicate returns true for chars to drop, not for chars to keep.
				if (!match(ch))
				{
					sb.Append(ch);
				}
			}

			return sb.ToString();
		}

		/// <summary>
		/// Returns a copy of the specified string with all instances of the specified char removed.
		/// </summary>
		/// <param name="s">The string from which to remove chars.</param>
		/// <param name="ch">The char instance to remove.</param>
		/// <returns>A new string with all instances of ch removed. If the specified string is null or empty, then returns the source string.
		/// This method is case-sensitive.</returns>
		[Annotations.Pure]
		[PublicAPI]
		[Annotations.ContractAnnotation("s:null=>null; s:notnull=>notnull")]
		public static string RemoveChar([CanBeNull] this string s, char ch)
		{
			if (string.IsNullOrEmpty(s))
			{
				return s;
			}

			var sb = new StringBuilder(s.Length);
			foreach (char ch1 in s)
			{
				// This is an ordinal comparison of UTF-16 code units. 'A' and 'a' are distinct.
				if (ch1 != ch)
				{
					sb.Append(ch1);
				}
			}

			return sb.ToString();
		}

		/// <summary>
		/// Determines if the specified string is a valid XPath expression.
		/// </summary>
		/// <param name="xPath">The XPath to process. Can be null.</param>
		/// <returns>True if the XPath is valid.</returns>
		[Annotations.Pure]
		[Annotations.ContractAnnotation("null=>false; =>true,xPath:notnull; =>false")]
		[PublicAPI]
		public static bool IsValidXPath([CanBeNull] this string xPath)
		{
			return XPathValidator.ValidateXPath(xPath);
		}

		/// <summary>
		/// Determines if the specified string is a valid regular expression.
		/// </summary>
		/// <param name="pattern">The regular expression to process. Can be null.</param>
		/// <returns>True if the regular expression is valid.</returns>
		[Annotations.Pure]
		[Annotations.ContractAnnotation("null=>false; =>true,pattern:notnull; =>false")]
		[PublicAPI]
		public static bool IsValidRegexPattern([CanBeNull] this string pattern)
		{
			if (pattern == null)
			{
				return false;
			}

			// An empty pattern is accepted without building a Regex.
			if (pattern.Length > 0)
			{
				// The Regex constructor reports bad syntax as ArgumentException. Null cannot reach
				// it because null returns early above.
				try
				{
					// ReSharper disable once ObjectCreationAsStatement
					new Re(pattern);   // throws an exception if the syntax of the pattern is incorrect
				}
				catch (ArgumentException)
				{
					return false;
				}
			}

			return true;
		}

		/// <summary>
		/// Indicates whether the specified string is a GUID written as 32 hexadecimal digits.
		/// </summary>
		/// <param name="s">The string to process.</param>
		/// <returns>True if the specified string is a GUID; otherwise, false.</returns>
		[Annotations.Pure]
		[Annotations.ContractAnnotation("null=>false")]
		[PublicAPI]
		[SuppressMessage("ReSharper", "AssignNullToNotNullAttribute")]
		public static bool IsGuidN([CanBeNull] this string s)
		{
			// Only the bare 32-digit form passes. Hyphens, braces and parentheses make the length
			// differ from 32.
			if (s == null || s.Length != 32)
			{
				return false;
			}

			foreach (char c in s)
			{
				// This rejects chars below '0', above 'f', between '9' and 'A', and between 'F'
				// and 'a'. Upper and lower case hex may be mixed, so
				// "0123456789abcdefABCDEF0123456789" passes.
				if (c < '0' || c > 'f' || c > '9' && c < 'A' || c > 'F' && c < 'a')
				{
					return false;
				}
			}

			return true;
		}

		/// <summary>
		/// Returns a 32-bit hash for the specified string.
		/// </summary>
		/// <param name="s">A string for which to obtain a 32-bit hash.</param>
		/// <returns>A 32-bit hash for the specified string.</returns>
		/// <exception cref="System.NullReferenceException">	<paramref name="s"/> is null.</exception>
		[Annotations.Pure]
		[PublicAPI]
		[Annotations.ContractAnnotation("null=>halt")]
		// ReSharper disable once InvalidXmlDocComment
		public static int GetHashCode32([NotNull] this string s)
		{
			// A null s throws NullReferenceException here, which matches the halt contract.
			var chars = s.ToCharArray();
			// len is the last index, so an empty string gives -1, the loop never runs, and the
			// result depends only on the two seeds.
			int len = chars.Length - 1;
			int hash1 = 352654597;
			int hash2 = hash1;

			// Chars are taken in pairs packed as (c2 << 16 | c1), and the pairs alternate between
			// hash1 and hash2. For "abc", hash1 mixes (b << 16 | a), and hash2 mixes ('\0' << 16 |
			// c) because an odd trailing char is paired with '\0'.
			for (int i = 0; i <= len; )
			{
				char c1 = chars[i];
				char c2 = ++i > len ? '\0' : chars[i];
				hash1 = (((hash1 << 5) + hash1) + (hash1 >> 27)) ^ (c2 << 16 | c1);

				if (++i > len)
					break;

				c1 = chars[i];
				// i advances past the consumed char only when one exists. This keeps i aligned for
				// the next pair.
				c2 = ++i > len ? '\0' : chars[i++];
				hash2 = (((hash2 << 5) + hash2) + (hash2 >> 27)) ^ (c2 << 16 | c1);
			}

			// The shifts and multiplications rely on wrapping overflow in the default unchecked
			// context. A checked build would throw here.
			return hash1 + hash2 * 1566083941;
		}

		/// <summary>	Truncates the specified string to maximum the specified length.	</summary>
		/// <param name="s">A string to truncate if it is longer than a specified value.</param>
		/// <param name="maxLen">Maximum acceptable length of the specified string.</param>
		/// <param name="appendIfTruncated">A string to be appended to the specified string in case it is truncated.</param>
		/// <param name="addAppendStringLengthToMaxLen">If set to 'true' then the 'appendIfTruncated' string length is added to the max acceptable length of the string
		/// and the string is truncated only if its length exceeds the new maximum length.</param>
		/// <returns>The string truncated up to the specified maximum length if the original string length exceeds the maximum acceptable value.</returns>
		/// <exception cref="ArgumentOutOfRangeException">maxLen is less than or equal to zero.</exception>
		[Annotations.ContractAnnotation("s:null=>null; s:notnull=>notnull")]
		[Annotations.Pure]
		[PublicAPI]
		[Annotations.CanBeNull]
		public static string Truncate(
			[Annotations.CanBeNull] this string s, [@Range(1, int.MaxValue)]int maxLen,
			// ReSharper disable once RedundantArgumentDefaultValue
			string appendIfTruncated = null, bool addAppendStringLengthToMaxLen = true)
		{
			if (maxLen <= 0)
			{
				throw new ArgumentOutOfRangeException("maxLen", maxLen, "maxLen must be greater than zero.");
			}

			// Example with appendIfTruncated "..." and maxLen 5. With
			// addAppendStringLengthToMaxLen, the limit becomes 8: "abcdefgh" is returned
			// unchanged, and "abcdefghi" becomes "abcde...". Without it, "abcdefgh" also becomes
			// "abcde...", so the result can be longer than maxLen. A null appendIfTruncated adds
			// nothing to the concatenation.
			return s != null && s.Length > (addAppendStringLengthToMaxLen && !string.IsNullOrEmpty(appendIfTruncated) ? maxLen + appendIfTruncated.Length : maxLen)
					? s.Substring(0, maxLen) + appendIfTruncated
					: s;
		}

		/// <summary>
		/// Truncates the specified string up to specified maximum length.
		/// </summary>
		/// <param name="s">The string to truncate if it is longer than a specified value.</param>
		/// <param name="maxLen">Maximum acceptable length of the specified string.</param>
		/// <param name="mode">The <see cref="StringTruncationMode"/> value determining the way in which the string is truncated.</param>
		[Annotations.ContractAnnotation("s:null=>null; s:notnull=>notnull")]
		[Annotations.Pure]
		[PublicAPI]
		// ReSharper disable once RedundantNameQualifier
		[Annotations.CanBeNull]
		public static string Truncate([Annotations.CanBeNull] this string s, [@Range(1, int.MaxValue)]int maxLen, StringTruncationMode mode = StringTruncationMode.Truncate)
		{
			if (maxLen <= 0)
			{
				throw new ArgumentOutOfRangeException("maxLen", maxLen, "maxLen must be greater than zero.");
			}

			// A string no longer than maxLen is returned as is, in every mode.
			if (s == null || s.Length <= maxLen)
			{
				return s;
			}

			switch (mode)
			{
				case StringTruncationMode.Truncate:
					return s.Substring(0, maxLen);

				case StringTruncationMode.TruncateAndAddHorizontalEllipsis:
					// The ellipsis takes one of the maxLen chars: "abcdef" with maxLen 4 gives
					// "abc…", and maxLen 1 gives just "…".
					return s.Substring(0, maxLen - 1) + '…';

				default:
					// An unknown mode is reported as ArgumentException for "mode", with the
					// specific exception kept as the inner exception.
					var ex = new NotSupportedValueException<StringTruncationMode>(mode);
					throw new ArgumentException(ex.Message, "mode", ex);
			}
		}

		/// <summary>
		/// Indicates whether or not the specified string ends with the specified character.
		/// </summary>
		/// <param name="s">The string to check.</param>
		/// <param name="ch">A char to check for.</param>
		/// <returns>True if the string ends with the char; otherwise, it returns false. If string is null, returns false as well.</returns>
		[Annotations.ContractAnnotation("s:null=>false; =>true,s:notnull; =>false")]
		[Annotations.Pure]
		[PublicAPI]
		public static bool EndsWith([Annotations.CanBeNull] this string s, char ch)
		{
			int len;
			// len is assigned inside the condition. An empty string stops at the length test
			// before indexing.
			return s != null && (len = s.Length) > 0 && s[len - 1] == ch;
		}

		/// <summary>
		/// Indicates whether the specified string begins with the specified character.
		/// </summary>
		/// <param name="s">The string to check.</param>
		/// <param name="ch">A character to check for.</param>
		/// <returns>True if the string begins with the specified char; otherwise, it returns false. If string is null, returns false as well.</returns>
		[Annotations.ContractAnnotation("s:null=>false; =>true,s:notnull; =>false")]
		[Annotations.Pure]
		[PublicAPI]
		public static bool StartsWith([Annotations.CanBeNull] this string s, char ch)
		{
			// IsNullOrEmpty guards s[0], so an empty string returns false instead of throwing.
			return !string.IsNullOrEmpty(s) && s[0] == ch;
		}

		/// <summary>
		/// Returns a shuffled string using Fisher-Yates shuffle.
		/// </summary>
		/// <param name="s">Can be null.</param>
		/// <returns>A shuffled string.</returns>
		[Annotations.Pure]
		[PublicAPI]
		[Annotations.ContractAnnotation("null=>null; notnull=>notnull")]
		public static string Shuffle([CanBeNull] this string s)
		{
			if (s.IsNullOrEmpty())
			{
				return s;
			}

			var rnd = new Random();
			char[] chars = s.ToCharArray();

			// n counts the still-unshuffled prefix. Arguments are evaluated left to right, so
			// rnd.Next(n) draws from [0, n) before --n selects the last unshuffled index. That
			// range includes the element's own position, which every permutation needs.
			for (int n = chars.Length; n > 1; )
			{
				CollectionExtensions.SwitchElements(chars, rnd.Next(n), --n);
			}

			return new string(chars);
		}

		/// <summary>
		/// Encloses the specified string into brackets.
		/// </summary>
		/// <param name="s">Can be null.</param>
		/// <param name="bracketType">The bracket type to be used.</param>
		/// <returns>A bracketed string.</returns>
		/// <exception cref="NotSupportedValueException{T}"><paramref name="bracketType"/> is of an unsupported value.</exception>
		[Annotations.Pure]
		[PublicAPI]
		[NotNull]
		public static string Parenthesize([CanBeNull] this string s, BracketType bracketType = BracketType.Parenthesis)
		{
			BracketPair bracketPair;
			// Every BracketType needs an entry in BracketsByType, or it ends up in the throw
			// below.
			if (BracketsByType.TryGetValue(bracketType, out bracketPair))
			{
				// String concatenation treats a null s as empty, so null with Round gives "()".
				s = bracketPair.Opening + s + bracketPair.Closing;
			}
			else
			{
				throw new NotSupportedValueException<BracketType>(bracketType);
			}

			return s;
		}

		/// <summary>
		/// Encloses the specified string into the specified character.
		/// </summary>
		/// <param name="s">Can be null.</param>
		/// <param name="character">A character to enclose with.</param>
		/// <returns>A string.</returns>
		[Annotations.Pure]
		[PublicAPI]
		[NotNull]
		public static string Embrace([CanBeNull] this string s, char character)
		{
			// A null s concatenates as empty, so the result is just the two chars.
			return character + s + character;
		}

		/// <summary>
		/// Appends the specified string to the specified string.
		/// </summary>
		/// <param name="s">Can be null.</param>
		/// <param name="word">The word to append, separated by a space if needed.</param>
		/// <returns>The combined string.</returns>
		[Annotations.Pure]
		[PublicAPI]
		[Annotations.ContractAnnotation("s:null,word:null=>null; s:notnull=>notnull; word:notnull=>notnull")]
		public static string AppendWord(this string s, string word)
		{
			// Examples: "foo" + "bar" gives "foo bar", and "foo " + "bar" gives "foo bar" with no
			// doubled space. An empty s gives "bar".
			if (!string.IsNullOrEmpty(word))
			{
				return !string.IsNullOrEmpty(s)
						? char.IsWhiteSpace(s[s.Length - 1])
							   ? s + word
							   : s + ' ' + word
						: word;
			}

			// With an empty or null word, s is returned untouched. Only a null s falls back to
			// word, which may itself be null or "".
			return s ?? word;
		}

		/// <summary>
		/// Replaces the format items in the specified format string with the string representations of the arguments
		/// (<see cref="string.Format(string, object[])"/> in the current culture).
		/// </summary>
		[Annotations.Pure]
		[PublicAPI]
		[NotNull]
		[Annotations.StringFormatMethod("format")]
		public static string Format([NotNull] this string format, params object[] args)
		{
			return string.Format(format, args);
		}

		/// <summary>
		/// Returns the characters of the specified string that make up a number: the digits, the decimal separator and
		/// the negative sign of the current culture; other characters (spaces, group separators, units) are dropped.
		/// </summary>
		[Annotations.Pure]
		[PublicAPI]
		[Annotations.ContractAnnotation("s:null=>null; s:notnull=>notnull")]
		public static string ToNumberString([CanBeNull] this string s)
		{
			var numberFormat = System.Globalization.NumberFormatInfo.CurrentInfo;
			return s.RemoveInvalidChars(ch => !char.IsDigit(ch)
				&& numberFormat.NumberDecimalSeparator.IndexOf(ch) < 0 && numberFormat.NegativeSign.IndexOf(ch) < 0);
		}

		/// <summary>
		/// This is the single lookup table for Parenthesize. Extending BracketType requires adding
		/// the pair here.
		/// </summary>
		private static readonly Dictionary<BracketType, BracketPair> BracketsByType = new Dictionary<BracketType, BracketPair>
		{
			{ BracketType.Parenthesis, BracketPair.Parenthesis },
			{ BracketType.Brackets, BracketPair.Brackets },
			{ BracketType.Braces, BracketPair.Braces },
			{ BracketType.AngleBrackets, BracketPair.AngleBrackets }
		};

		private struct BracketPair
		{
			public static readonly BracketPair Parenthesis = new BracketPair('(', ')');
			public static readonly BracketPair Brackets = new BracketPair('[', ']');
			public static readonly BracketPair Braces = new BracketPair('{', '}');
			public static readonly BracketPair AngleBrackets = new BracketPair('<', '>');

			public readonly char Opening;
			public readonly char Closing;

			public BracketPair(char opening, char closing)
			{
				this.Opening = opening;
				this.Closing = closing;
			}
		}
	}
}
