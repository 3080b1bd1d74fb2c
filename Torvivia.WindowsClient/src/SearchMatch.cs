/*
 * Records a matched string and its start position; matches sort by Index, then by length.
 */
#region Using

using System;

#endregion

namespace Torvivia.WindowsClient
{
    internal struct SearchMatch : IComparable<SearchMatch>
    {
        internal readonly string Value;

        internal readonly int Index;

        internal int Length => Value.Length;

        internal SearchMatch(string value, int index)
        {
            Value = value;
            Index = index;
        }

        /// <summary>
        /// When indexes are equal the shorter match comes first: at index 4, "ab" precedes "abc"
        /// because 2 - 3 = -1.
        /// </summary>
        public int CompareTo(SearchMatch other)
        {
            var result = Index - other.Index;
            return (result == 0 ? Length - other.Length : result);
        }
    }
}
