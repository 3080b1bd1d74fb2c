/*
 * Computes a word-level diff of two strings. Each text is split into tokens, which are runs of
 * letters or digits or runs of other characters, each carrying the whitespace that follows it.
 * Every distinct token string gets an integer code that is shared across both texts.
 * CalculateDifferences runs Myers' linear-space forward/backward search over these codes and marks
 * the modified words in each DiffData. Revise then slides those marks, GetChanges groups them into
 * blocks, and the constructor merges both sides into one list that GetDifferences returns and can
 * optionally crop.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;

namespace ZALVITRO.Utilities
{
	public sealed class DiffTool
	{
		/// <summary>
		/// WhiteSpace masks Space and NewLine. TrailingWhiteSpace is compared numerically, so
		/// NewLine (2) outranks Space (1) when a gap holds both.
		/// </summary>
		[Flags]
		public enum CharType
		{
			None = 0,
			Space = 1,
			NewLine = 2,
			WhiteSpace = Space | NewLine,
			LetterOrDigit = 0x40,
			Other = 0x8000
		}

		public enum ChangeType
		{
			None,
			Inserted,
			Removed
		}

		public sealed class Word
		{
			public string Value { get; internal set; }
			/// <summary>
			/// Id from the dictionary shared by both texts, so equal strings in the old and new
			/// text get equal codes and the diff compares ints.
			/// </summary>
			internal readonly int Code;
			public CharType TrailingWhiteSpace { get; internal set; }
			public ChangeType Change { get; internal set; }

			internal Word(string value, int code, CharType whiteSpaceType)
			{
				Value = value;
				Code = code;
				TrailingWhiteSpace = whiteSpaceType;
				Change = ChangeType.None;
			}
		}

		private readonly StringBuilder _sb = new StringBuilder(30);
		private int _lastCode;
		private Dictionary<string, int> _codes = new Dictionary<string, int>(8);
		private readonly DiffData _dataOld, _dataNew;
		/// <summary>
		/// Furthest old index reached per diagonal (old index minus new index) by the forward and
		/// backward searches. Slots are offset by _maximum so that negative diagonals stay in
		/// range.
		/// </summary>
		private readonly int[] _down, _up;
		private readonly int _maximum;
		private readonly List<Word> _newWords;

		private struct DiffData
		{
			internal readonly int Length;
			internal readonly Word[] Data;
			internal readonly bool[] Modified;

			internal DiffData(Word[] data)
			{
				Modified = new bool[Length = (Data = data).Length];
			}
		}

		private struct Changes
		{
			public readonly int StartOld, StartNew, RemovedOld, InsertedNew;

			internal Changes(int startOld, int startNew, int removedOld, int insertedNew)
			{
				StartOld = startOld;
				StartNew = startNew;
				RemovedOld = removedOld;
				InsertedNew = insertedNew;
			}
		}

		private DiffTool(string[] texts)
		{
			List<Word>[] words = new[]
				{
					new List<Word>(texts[0].Length >> 2),
					new List<Word>(texts[1].Length >> 2)
				};
			for (int index = 0; index < 2; index++)
			{
				// Placeholder that is never added to the list: whitespace before the first token
				// only raises its type and is dropped.
				Word word = new Word(null, 0, CharType.NewLine);
				CharType lastCharType = CharType.None;
				List<Word> currentWords = words[index];
				string text = texts[index];
				for (int charIndex = 0; charIndex < text.Length; charIndex++)
				{
					char ch = text[charIndex];
					CharType charType = GetCharType(ch);
					if (_sb.Length > 0)
					{
						// Whitespace closes the token with that whitespace type and keeps it in
						// word, so any further whitespace can raise the type, e.g. a space then a
						// line break gives NewLine.
						if ((charType & CharType.WhiteSpace) != 0)
							currentWords.Add(word = GetWord(charType));
						else
						{
							// A switch between letter/digit and other characters ends the token:
							// "ab, c" gives "ab" (None), "," (Space) and "c". Consecutive other
							// characters such as ",," stay one token.
							if (charType != lastCharType)
								currentWords.Add(GetWord(CharType.None));
							_sb.Append(ch);
						}
					}
					else if ((charType & CharType.WhiteSpace) != 0)
					{
						if (word.TrailingWhiteSpace < charType)
							word.TrailingWhiteSpace = charType;
					}
					else _sb.Append(ch);
					lastCharType = charType;
				}
				if (_sb.Length > 0)
					currentWords.Add(GetWord(CharType.None));
				texts[index] = null;
			}
			_sb = null;
			_codes = null;
			_dataOld = new DiffData(words[0].ToArray());
			words[0] = null;
			_dataNew = new DiffData(words[1].ToArray());
			words[1] = null;
			_maximum = _dataOld.Length + _dataNew.Length + 1;
			int doubledMax = (_maximum + 1) << 1;
			_down = new int[doubledMax];
			_up = new int[doubledMax];
			CalculateDifferences(0, _dataOld.Length, 0, _dataNew.Length);
			_down = null;
			_up = null;
			Revise(ref _dataOld);
			Revise(ref _dataNew);
			// This list only sizes the capacity; the loop walks a second GetChanges result. Per
			// block it copies unchanged new words up to StartNew, then adds the removed old words
			// as Removed, then the inserted new words as Inserted.
			List<Changes> changes = GetChanges();
			_newWords = new List<Word>(_dataOld.Length + changes.Count);
			int newDataIndex = 0;
			foreach (Changes change in GetChanges())
			{
				while (newDataIndex < change.StartNew && newDataIndex < _dataNew.Length)
					_newWords.Add(_dataNew.Data[newDataIndex++]);
				for (int oldIndex = change.StartOld, end = oldIndex + change.RemovedOld; oldIndex < end; oldIndex++)
				{
					Word removedWord = _dataOld.Data[oldIndex];
					removedWord.Change = ChangeType.Removed;
					_newWords.Add(removedWord);
				}
				while (newDataIndex < change.StartNew + change.InsertedNew)
				{
					Word insertedWord = _dataNew.Data[newDataIndex++];
					insertedWord.Change = ChangeType.Inserted;
					_newWords.Add(insertedWord);
				}
			}
			while (newDataIndex < _dataNew.Length)
				_newWords.Add(_dataNew.Data[newDataIndex++]);
		}

		/// <summary>
		/// Empties the buffer into a Word and gives each unseen string the next code, starting at
		/// 1; it needs _sb and _codes, so it works only before they are nulled.
		/// </summary>
		private Word GetWord(CharType whiteSpace)
		{
			string value = _sb.ToString();
			_sb.Length = 0;
			int code;
			if (!_codes.TryGetValue(value, out code))
				_codes[value] = code = ++_lastCode;
			return new Word(value, code, whiteSpace);
		}

		/// <summary>
		/// Control characters other than the listed breaks are Other. Only letter categories (0 to
		/// 4) and decimal digits count as LetterOrDigit, so combining marks split tokens.
		/// </summary>
		private static CharType GetCharType(char ch)
		{
			if (ch <= ' ')
				switch (ch)
				{
					case '\n': case '\r': case '\v': case '\f': return CharType.NewLine;
					case ' ': case '\t': return CharType.Space;
					default: return CharType.Other;
				}
			if (ch == '\u0080')
				return CharType.Space;
			if (ch == '\u0085')
				return CharType.NewLine;
			var unicodeCategory = char.GetUnicodeCategory(ch);
			if (unicodeCategory == UnicodeCategory.SpaceSeparator)
				return CharType.Space;
			if (unicodeCategory == UnicodeCategory.LineSeparator || unicodeCategory == UnicodeCategory.ParagraphSeparator)
				return CharType.NewLine;
			if (unicodeCategory <= UnicodeCategory.OtherLetter || unicodeCategory == UnicodeCategory.DecimalDigitNumber)
				return CharType.LetterOrDigit;
			return CharType.Other;
		}

		/// <summary>
		/// After trimming a shared prefix and suffix, an empty side means every word on the other
		/// side is modified. Otherwise paths with one more edit per round are extended from both
		/// ends until they overlap; the range is then split there and each half is solved
		/// recursively.
		/// </summary>
		private void CalculateDifferences(int lowerOld, int upperOld, int lowerNew, int upperNew)
		{
			while (lowerOld < upperOld && lowerNew < upperNew && _dataOld.Data[lowerOld].Code == _dataNew.Data[lowerNew].Code)
			{
				lowerOld++;
				lowerNew++;
			}

			while (lowerOld < upperOld && lowerNew < upperNew && _dataOld.Data[upperOld - 1].Code == _dataNew.Data[upperNew - 1].Code)
			{
				upperOld--;
				upperNew--;
			}

			int lengthOld = upperOld - lowerOld, lengthNew = upperNew - lowerNew;
			if (lengthOld == 0)
			{
				while (lowerNew < upperNew)
					_dataNew.Modified[lowerNew++] = true;
				return;
			}
			if (lengthNew == 0)
			{
				while (lowerOld < upperOld)
					_dataOld.Modified[lowerOld++] = true;
				return;
			}

			// Seeds round zero: the forward path starts at lowerOld on diagonal delta, and the
			// backward path starts at upperOld on inverseDelta.
			_down[_maximum + 1] = lowerOld;
			_up[_maximum - 1] = upperOld;
			bool deltaIsOdd = ((lengthOld - lengthNew) & 1) != 0;
			int delta = lowerOld - lowerNew, inverseDelta = upperOld - upperNew;
			int index = _maximum - delta, inverseIndex = _maximum - inverseDelta;

			for (int set = ((lengthOld + lengthNew) >> 1) + 1, setIndex = 0; setIndex <= set; setIndex++)
			{
				int inverseLeft = inverseDelta - setIndex, inverseRight = inverseDelta + setIndex;
				int left = delta - setIndex, right = delta + setIndex;

				for (int sequence = left; sequence <= right; sequence += 2)
				{
					int sequenceIndex = index + sequence;
					int sequenceIndex1 = sequenceIndex++;
					int timesOld;
					// At the left edge only a step from diagonal k+1 is possible. Otherwise the
					// path steps from k-1 plus one, unless k+1 already reaches further.
					if (sequence == left)
						timesOld = _down[sequenceIndex];
					else
					{
						timesOld = _down[sequenceIndex1 - 1] + 1;
						if (sequence < right && timesOld < _down[sequenceIndex])
							timesOld = _down[sequenceIndex];
					}
					int timesNew = timesOld - sequence;

					while (timesOld < upperOld && timesNew < upperNew && _dataOld.Data[timesOld].Code == _dataNew.Data[timesNew++].Code)
						timesOld++;

					_down[sequenceIndex1] = timesOld;
					// With an odd length difference, overlap is checked on forward steps: if the
					// backward path on this diagonal lies at or before the forward one, the range
					// splits at the forward point.
					if (deltaIsOdd && inverseLeft < sequence && sequence < inverseRight && _up[inverseIndex + sequence] <= timesOld)
					{
						CalculateDifferences(lowerOld, timesOld, lowerNew, timesOld - sequence);
						CalculateDifferences(timesOld, upperOld, timesOld - sequence, upperNew);
						return;
					}
				}

				for (int inverseSequence = inverseLeft; inverseSequence <= inverseRight; inverseSequence += 2)
				{
					int inverseIndexSequence = inverseIndex + inverseSequence;
					int inverseIndexSequence1 = inverseIndexSequence--;
					int timesOld;
					if (inverseSequence == inverseRight)
						timesOld = _up[inverseIndexSequence];
					else
					{
						timesOld = _up[inverseIndexSequence1 + 1] - 1;
						if (inverseSequence > inverseLeft && _up[inverseIndexSequence] < timesOld)
							timesOld = _up[inverseIndexSequence];
					}
					int timesNew = timesOld - inverseSequence;

					while (timesOld > lowerOld && timesNew > lowerNew && _dataOld.Data[timesOld - 1].Code == _dataNew.Data[--timesNew].Code)
						timesOld--;

					_up[inverseIndexSequence1] = timesOld;
					if (!deltaIsOdd && left <= inverseSequence && inverseSequence <= right)
					{
						// With an even difference the check runs on backward steps; timesNew here
						// holds the forward old index on this diagonal, which becomes the split
						// point.
						if (timesOld <= (timesNew = _down[index + inverseSequence]))
						{
							CalculateDifferences(lowerOld, timesNew, lowerNew, timesNew - inverseSequence);
							CalculateDifferences(timesNew, upperOld, timesNew - inverseSequence, upperNew);
							return;
						}
					}
				}
			}
			throw new InvalidOperationException("Error in algorithm.");
		}

		/// <summary>
		/// Moves each modified run one word to the right while its first word equals the word after
		/// it. i stays put, so the next scan reaches the shifted run again. Example: a run over the
		/// first "A B" of "A B A B" ends on the last two words.
		/// </summary>
		private static void Revise(ref DiffData diffData)
		{
			for (int i = 0; i < diffData.Length; )
			{
				while (i < diffData.Length && !diffData.Modified[i])
					i++;
				int j = i;
				while (j < diffData.Length && diffData.Modified[j])
					j++;
				if (j < diffData.Length && diffData.Data[i].Code == diffData.Data[j].Code)
				{
					diffData.Modified[i] = false;
					diffData.Modified[j] = true;
				}
				else
					i = j;
			}
		}

		/// <summary>
		/// Steps past pairs of unmodified words. Otherwise it gathers the modified old run and then
		/// the new run, taking all that remains once the other side is exhausted, and records one
		/// block.
		/// </summary>
		private List<Changes> GetChanges()
		{
			List<Changes> changesList = new List<Changes>();
			int oldStart = 0, newStart = 0;
			while (oldStart < _dataOld.Length || newStart < _dataNew.Length)
			{
				if (oldStart < _dataOld.Length && !_dataOld.Modified[oldStart] && newStart < _dataNew.Length && !_dataNew.Modified[newStart])
				{
					oldStart++;
					newStart++;
				}
				else
				{
					int startMarkOld = oldStart, startMarkNew = newStart;
					while (oldStart < _dataOld.Length && (newStart >= _dataNew.Length || _dataOld.Modified[oldStart]))
						oldStart++;
					while (newStart < _dataNew.Length && (oldStart >= _dataOld.Length || _dataNew.Modified[newStart]))
						newStart++;
					if (startMarkOld < oldStart || startMarkNew < newStart)
						changesList.Add(new Changes(startMarkOld, startMarkNew, oldStart - startMarkOld, newStart - startMarkNew));
				}
			}
			return changesList;
		}

		/// <summary>
		/// Null texts count as empty. With summary, unchanged runs are scanned from the end; the
		/// run after the last change is cropped with last set. Words blanked to empty are then
		/// removed, leaving one null-Value marker per collapsed stretch.
		/// </summary>
		public static List<Word> GetDifferences(string oldText, string newText, bool summary = false)
		{
			DiffTool diffTool = new DiffTool(new[] { oldText ?? string.Empty, newText ?? string.Empty });
			if (summary)
			{
				bool first = true;
				int length = 0;
				int index = diffTool._newWords.Count;
				while (--index >= 0)
				{
					if (diffTool._newWords[index].Change == ChangeType.None)
						length++;
					else if (length > 0)
					{
						CropUnchangedRange(diffTool._newWords, index + 1, length, first);
						first = false;
						length = 0;
					}
					else
						first = false;
				}
				if (length > 0)
					CropUnchangedRange(diffTool._newWords, 0, length);
				diffTool._newWords.RemoveAll(w => w.Value == string.Empty);
			}
			return diffTool._newWords;
		}

		/// <summary>
		/// After a preceding change it keeps head words up to the second line break (a break just
		/// before the range counts) or past 100 characters. Unless last, it keeps a similar tail
		/// before the next change; the middle is collapsed.
		/// </summary>
		private static void CropUnchangedRange(IList<Word> words, int startIndex, int rangeLength, bool last = false)
		{
			int endIndex = startIndex + rangeLength;
			int startLength = 0, endLength = 0, startCount = 0;
			if (startIndex > 0)
			{
				if (words[startIndex - 1].TrailingWhiteSpace == CharType.NewLine)
					startCount++;
				int index = rangeLength;
				while (--index >= 0)
				{
					Word word = words[startIndex++];
					if (word.TrailingWhiteSpace == CharType.NewLine && ++startCount == 2)
						break;
					startLength += word.Value.Length;
					if (startLength > 100)
						break;
				}
				startLength = 0;
			}
			int endCount = 0;
			if (!last)
			{
				while (--endIndex >= startIndex)
				{
					Word word = words[endIndex];
					if (word.TrailingWhiteSpace == CharType.NewLine && ++endCount == 2)
						break;
					endLength += word.Value.Length;
					if (endLength > 100)
						break;
				}
			}
			else --endIndex;
			// Cropping is skipped when head and tail meet, or when the middle has fewer than five
			// words and either side stopped short of two line breaks.
			if (endIndex < startIndex || ((startCount < 2 || endCount < 2) && endIndex - startIndex < 4))
				return;
			// The first middle word becomes the marker. If any blanked word ended a line, the
			// marker takes NewLine so the break survives.
			words[startIndex].Value = null;
			while (endIndex > startIndex)
			{
				Word word = words[endIndex--];
				if (word.TrailingWhiteSpace == CharType.NewLine)
					words[startIndex].TrailingWhiteSpace = CharType.NewLine;
				word.Value = string.Empty;
			}
		}
	}
}
