using System;
using System.IO;
using System.Text;
using ZALVITRO.Utilities;
using JetBrains.ReSharper.Annotations;
using ZALVITRO.TempPathTool;

namespace ZALVITRO.Utilities
{
	/// <summary>
	///   Common extensions for file operations.
	/// </summary>
	public static class FileExtensions
	{
		/// <summary>
		///   Recommended value: 252. Upper limit recommended by MSDN documentation
		///   for various file/path functions.
		/// </summary>
		[PublicAPI]
		public const int MaxFilenameLength = 252;

		/// <summary>
		/// This array is kept sorted so that Array.BinarySearch works. Filling it any other way
		/// would break the invalid-character filter.
		/// </summary>
		private static readonly char[] InvalidFilenameChars;

		static FileExtensions() { Array.Sort(InvalidFilenameChars = Path.GetInvalidFileNameChars()); }

		/// <summary>
		///   Converts specified string to a valid file name.
		/// </summary>
		/// <remarks>Can't make a character conversion parameter, because we need to totally remove invalid chars.</remarks>
		/// <param name="filename">File name string to convert.</param>
		/// <param name="maxLength">Maximum length of the returned name.</param>
		/// <returns><see langword="null"/> if <paramref name="filename"/> is not valid and cannot be converted using this implementation; otherwise valid file name.</returns>
		[PublicAPI]
		[Pure]
		[CanBeNull]
		[ContractAnnotation("filename:null=>null; filename:notnull=>canbenull")]
		public static string ToValidFilename([CanBeNull] this string filename, int maxLength = MaxFilenameLength)
		{
			// Verify parameters and function prerequisites
			if (maxLength <= 0 || maxLength > MaxFilenameLength)
				throw new ArgumentOutOfRangeException("maxLength", "Valid range of values for maxLength: 1.." + MaxFilenameLength);

			// An empty string also returns null, the same as null input.
			if (string.IsNullOrEmpty(filename))
				return null;

			// Remove invalid chars
			var chars = new char[filename.Length];
			var i = 0;

			foreach (var current in filename)
				if (Array.BinarySearch(InvalidFilenameChars, current) < 0)
					chars[i++] = current;

			// If nothing was removed and the name fits, the original string is kept, and only Trim
			// below applies.
			if (i > maxLength || i != filename.Length)
			{
				// This holds how many characters are over the limit, for example 260 - 252 = 8.
				var restoreExtension = i - maxLength;

				// Is the name too long?
				if (restoreExtension > 0)
				{
					// This searches backward for the last '.' so the extension can be moved left
					// over the excess. If there is no dot, i ends at -1 and the name is just cut
					// off.
					i--;

					while (i >= 0)
					{
						if (chars[i] == '.')
							break;

						i--;
					}

					// This is where the extension will start after the move. For a dot at 250 with
					// an excess of 8, the extension moves to 242 and its 252 - 242 = 10 characters
					// are copied; the name is then cut at maxLength.
					restoreExtension = i - restoreExtension;

					if (restoreExtension > 0) // Keep the extension
						Array.Copy(chars, i, chars, restoreExtension, maxLength - restoreExtension);

					filename = new string(chars, 0, maxLength);
				}
				else
					filename = new string(chars, 0, i);
			}

			filename = filename.Trim();

			// Names that are empty after trimming, or that are reserved directory names, cannot be
			// used as a file name.
			return filename.Length == 0 || filename == "." || filename == ".." ? null : filename;
		}

		/// <summary>
		///   Gets the extension of the specified path.
		/// </summary>
		/// <returns><see langword="null"/> if <paramref name="path"/> is null or invalid; otherwise the extension.</returns>
		[PublicAPI]
		[Pure]
		[ContractAnnotation("path:null=>null; path:notnull=>canbenull")]
		public static string FileExtension(
			[CanBeNull] this string path,
			CharacterConversion conversion = CharacterConversion.None,
			bool trimLeadingDots = false)
		{
			string res;

			try
			{
				// Path.GetExtension throws ArgumentException on invalid path characters, and that
				// case is turned into null. If there is no extension, it gives an empty string.
				res = Path.GetExtension(path);
			}
			catch (ArgumentException)
			{
				return null;
			}

			if (string.IsNullOrEmpty(res))
				return res;

			if (trimLeadingDots)
				res = res.TrimStart('.');

			switch (conversion)
			{
				// This default also covers CharacterConversion.None and any undefined values.
				default:
					return res;
				case CharacterConversion.ToLower:
					return res.ToLowerInvariant();
				case CharacterConversion.ToUpper:
					return res.ToUpperInvariant();
			}
		}


		[Pure]
		[PublicAPI]
		public static string ConvertFileExtension
		(
			this string           extension,
			bool                  withDot            = true,
			bool                  toLower            = true,
			NullOrEmptyConversion nullOrEmptyConversion = NullOrEmptyConversion.ToNull)
		{
			// null returns empty only for ToEmpty. For empty or all-dot input, the check at 703
			// returns empty for every mode except ToNull, so the two checks differ for any other
			// enum value.
			if (extension == null)
				return nullOrEmptyConversion == NullOrEmptyConversion.ToEmpty ? string.Empty : null;

			var len = extension.Length;
			var i   = 0;

			char current;

			// All leading dots are skipped, so "..txt" becomes ".txt". Input made only of dots
			// counts as empty.
			do
			{
				if (i == len)
					return nullOrEmptyConversion == NullOrEmptyConversion.ToNull ? null : string.Empty;

				current = extension[i++];
			}
			while (current == '.');

			// The capacity allows for the remaining characters, the current character and the
			// optional dot.
			var res = new StringBuilder(len - i + 2);

			if (withDot)
				res.Append('.');

			if (toLower)
				while (true)
				{
					res.Append(char.ToLowerInvariant(current));

					if (i == len)
						break;

					current = extension[i++];
				}
			else
			while (true)
			{
				res.Append(current);

				if (i == len)
					break;

				current = extension[i++];
			}

			return res.ToString();
		}

		/// <summary>
		///   Simple version of Directory.GetFiles for non-confusing application code.
		/// </summary>
		/// <param name="folderPath">Full path to folder.</param>
		/// <param name="match">Method that checks matching for applying it as a filter.</param>
		/// <returns>An array of the full paths (including file name) to files in the specified directory,
		///   or an empty array if the directory does not exist or an exception occurred.</returns>
		[Pure]
		[PublicAPI]
		[NotNull]
		public static string[] TryGetFiles(this string folderPath, Predicate<string> match = null)
		{
			// A missing folder and a null path both give the shared empty array without throwing.
			if (!Directory.Exists(folderPath))
				return Empty<string>.Array;

			try
			{
				return match == null ? Directory.GetFiles(folderPath) : Array.FindAll(Directory.GetFiles(folderPath), match);
			}
			catch
			{
				return Empty<string>.Array;
			}
		}
	}
}
