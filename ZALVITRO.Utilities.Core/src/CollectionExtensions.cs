using System;
using System.Collections.Generic;
using System.Linq;

namespace ZALVITRO.Utilities
{
    /// <summary>
    /// Helpers for arrays, lists and sequences. A null list equals only another null list.
    /// </summary>
    public static class CollectionExtensions
    {
        [PublicAPI]
        public static void SwitchElements<T>([NotNull] this IList<T> list, int index1, int index2)
        {
            var temp = list[index1];
            list[index1] = list[index2];
            list[index2] = temp;
        }

        /// <summary>
        /// Same length and, index by index, equal elements (Equals).
        /// </summary>
        [PublicAPI, Pure]
        public static bool ListEquals<T>([CanBeNull] this IList<T> list, [CanBeNull] IList<T> other)
        {
            return ListEquals(list, other, EqualityComparer<T>.Default.Equals);
        }

        /// <summary>
        /// Index by index the same instances.
        /// </summary>
        [PublicAPI, Pure]
        public static bool RefListEquals<T>([CanBeNull] this IList<T> list, [CanBeNull] IList<T> other) where T : class
        {
            return ListEquals(list, other, ReferenceEquals);
        }

        /// <summary>
        /// Index by index the same instances or equal ones (Equals).
        /// </summary>
        [PublicAPI, Pure]
        public static bool EqRefListEquals<T>([CanBeNull] this IList<T> list, [CanBeNull] IList<T> other) where T : class
        {
            return ListEquals(list, other, (x, y) => ReferenceEquals(x, y) || (x != null && EqualityComparer<T>.Default.Equals(x, y)));
        }

        private static bool ListEquals<T>(IList<T> list, IList<T> other, Func<T, T, bool> equals)
        {
            if (ReferenceEquals(list, other))
                return true;
            if (list == null || other == null || list.Count != other.Count)
                return false;
            for (var i = 0; i < list.Count; i++)
            {
                if (!equals(list[i], other[i]))
                    return false;
            }
            return true;
        }

        /// <summary>
        /// The same set of values, whatever their order or repetition; null counts as empty.
        /// </summary>
        [PublicAPI, Pure]
        public static bool HasSameValues<T>([CanBeNull] this IEnumerable<T> values, [CanBeNull] IEnumerable<T> other, IEqualityComparer<T> comparer = null)
        {
            return new HashSet<T>(values ?? Empty<T>.Array, comparer).SetEquals(other ?? Empty<T>.Array);
        }

        /// <summary>
        /// A hash code that fits HasSameValues: order and repetition do not change it.
        /// </summary>
        [PublicAPI, Pure]
        public static int AggregatedHashCode<T>([CanBeNull] this IEnumerable<T> values)
        {
            return values == null ? 0 : new HashSet<T>(values).Aggregate(0, (hash, value) => hash ^ value.HashCode());
        }

        [PublicAPI, Pure]
        public static bool ContainsAll<T>([CanBeNull] this IEnumerable<T> values, [CanBeNull] IEnumerable<T> required)
        {
            return required == null || !required.Except(values ?? Empty<T>.Array).Any();
        }

        [PublicAPI, Pure]
        public static bool ContainsAny<T>([CanBeNull] this IEnumerable<T> values, [CanBeNull] IEnumerable<T> candidates)
        {
            return values != null && candidates != null && values.Intersect(candidates).Any();
        }

        /// <summary>
        /// Adds the item and returns the list, so that calls can be chained.
        /// </summary>
        [NotNull, PublicAPI]
        public static List<T> Append<T>([NotNull] this List<T> list, T item)
        {
            list.Add(item);
            return list;
        }

        [NotNull, PublicAPI, Pure]
        public static T[] NullToEmpty<T>([CanBeNull] this T[] array)
        {
            return array ?? Empty<T>.Array;
        }

        /// <summary>
        /// Removes the matching items from the list and returns them, in their order.
        /// </summary>
        [NotNull, PublicAPI]
        public static List<T> ExtractAll<T>([NotNull] this List<T> list, [NotNull] Predicate<T> match)
        {
            var result = list.FindAll(match);
            list.RemoveAll(match);
            return result;
        }

        [PublicAPI, Pure, CanBeNull]
        public static T SingleOrNothing<T>([CanBeNull] this IEnumerable<T> values) where T : class
        {
            T single;
            return values != null && values.Take(2).ToArray().TryGetSingle(out single) ? single : null;
        }

        [PublicAPI, Pure, ContractAnnotation("array:null=>null; array:notnull=>notnull")]
        public static TOut[] Cast<TIn, TOut>([CanBeNull] this TIn[] array) where TOut : TIn
        {
            return array == null ? null : Array.ConvertAll(array, item => (TOut)item);
        }

        /// <summary>
        /// A copy without the element at the index.
        /// </summary>
        [NotNull, PublicAPI, Pure]
        public static T[] RemoveAt<T>([NotNull] this T[] array, int index)
        {
            var result = new List<T>(array);
            result.RemoveAt(index);
            return result.ToArray();
        }

        /// <summary>
        /// A copy without the last count elements; null when none are left, so that cropping again
        /// and again comes to an end.
        /// </summary>
        [PublicAPI, Pure, CanBeNull]
        public static T[] Crop<T>([CanBeNull] this T[] array, int count)
        {
            return array == null || array.Length <= count ? null : array.Take(array.Length - count).ToArray();
        }

        /// <summary>
        /// The dictionary (a new one for null) with a value for both keys, false and true.
        /// </summary>
        [NotNull, PublicAPI]
        public static Dictionary<bool, TValue> Filled<TValue>([CanBeNull] this Dictionary<bool, TValue> dictionary) where TValue : new()
        {
            dictionary = dictionary ?? new Dictionary<bool, TValue>();
            foreach (var key in new[] { false, true })
            {
                if (!dictionary.ContainsKey(key))
                    dictionary.Add(key, new TValue());
            }
            return dictionary;
        }

        [PublicAPI, Pure]
        public static bool TryGetSingle<T>([CanBeNull] this IList<T> list, out T value)
        {
            var single = list != null && list.Count == 1;
            value = single ? list[0] : default(T);
            return single;
        }

        /// <summary>
        /// Inserts into a list sorted by the comparer, unless an equal item is there already.
        /// </summary>
        /// <returns>true if inserted.</returns>
        [PublicAPI]
        public static bool InsertBinaryIfNotExists<T>([NotNull] this List<T> sortedList, T item, IComparer<T> comparer = null)
        {
            var index = sortedList.BinarySearch(item, comparer);
            if (index >= 0)
                return false;
            sortedList.Insert(~index, item);
            return true;
        }

        /// <returns>true if the item was found in the sorted list and removed.</returns>
        [PublicAPI]
        public static bool RemoveBinary<T>([NotNull] this List<T> sortedList, T item, IComparer<T> comparer = null)
        {
            var index = sortedList.BinarySearch(item, comparer);
            if (index < 0)
                return false;
            sortedList.RemoveAt(index);
            return true;
        }

        [PublicAPI, Pure, ContractAnnotation("values:null=>null; values:notnull=>notnull")]
        public static T[] ToDistinctSortedArray<T>([CanBeNull] this IEnumerable<T> values, IComparer<T> comparer = null)
        {
            return values == null ? null : values.ToDistinctSortedList(null, comparer).ToArray();
        }

        /// <summary>
        /// The items that pass the filter, sorted; of items that compare as equal the first stays.
        /// </summary>
        [NotNull, PublicAPI, Pure]
        public static List<T> ToDistinctSortedList<T>([CanBeNull] this IEnumerable<T> values, Func<T, bool> filter = null, IComparer<T> comparer = null)
        {
            comparer = comparer ?? Comparer<T>.Default;
            var result = new List<T>();
            foreach (var value in (values ?? Empty<T>.Array).Where(filter ?? (v => true)).OrderBy(v => v, comparer))
            {
                if (result.Count == 0 || comparer.Compare(result[result.Count - 1], value) != 0)
                    result.Add(value);
            }
            return result;
        }

        [NotNull, PublicAPI, Pure]
        public static T[] ToSortedArray<T>([NotNull] this IEnumerable<T> values, [NotNull] Comparison<T> comparison)
        {
            var result = values.ToArray();
            Array.Sort(result, comparison);
            return result;
        }

        [NotNull, PublicAPI, Pure]
        public static T[] ToSortedArray<T>([NotNull] this IEnumerable<T> values, IComparer<T> comparer)
        {
            var result = values.ToArray();
            Array.Sort(result, comparer);
            return result;
        }

        /// <summary>
        /// Groups the values by key, in their order or sorted by the comparer within each group.
        /// </summary>
        [NotNull, PublicAPI, Pure]
        public static Dictionary<TKey, List<T>> GroupToDictionary<T, TKey>([NotNull] this IEnumerable<T> values, [NotNull] Func<T, TKey> getKey, IComparer<T> comparer = null)
        {
            var result = new Dictionary<TKey, List<T>>();
            foreach (var value in values)
            {
                List<T> group;
                var key = getKey(value);
                if (!result.TryGetValue(key, out group))
                    result.Add(key, group = new List<T>());
                group.Add(value);
            }
            if (comparer != null)
            {
                foreach (var group in result.Values)
                    group.Sort(comparer);
            }
            return result;
        }

        [PublicAPI, Pure, ContractAnnotation("array:null=>null; array:notnull=>notnull")]
        public static T[] CloneAll<T>([CanBeNull] this T[] array) where T : class, ICloneable
        {
            return array == null ? null : Array.ConvertAll(array, item => item.CloneObj());
        }

        /// <summary>
        /// Copies a sequence into an array; null and empty become what the conversion asks for.
        /// </summary>
        [PublicAPI, Pure]
        public static T[] ToArray<T>([CanBeNull] this IEnumerable<T> values, NullOrEmptyConversion conversion)
        {
            var result = values == null ? null : values.ToArray();
            return Convert(result, result == null || result.Length == 0, conversion, () => Empty<T>.Array);
        }

        [PublicAPI, Pure]
        public static TOut[] ToArray<TIn, TOut>([CanBeNull] this IEnumerable<TIn> values, [NotNull] Func<TIn, TOut> convert, NullOrEmptyConversion conversion)
        {
            return (values == null ? null : values.Select(convert)).ToArray(conversion);
        }

        [PublicAPI, Pure]
        public static List<T> ToList<T>([CanBeNull] this IEnumerable<T> values, NullOrEmptyConversion conversion)
        {
            var result = values == null ? null : values.ToList();
            return Convert(result, result == null || result.Count == 0, conversion, () => new List<T>());
        }

        [PublicAPI, Pure]
        public static List<T> FindAllToList<T>([CanBeNull] this IEnumerable<T> values, [NotNull] Func<T, bool> match, NullOrEmptyConversion conversion)
        {
            return (values == null ? null : values.Where(match)).ToList(conversion);
        }

        private static TResult Convert<TResult>(TResult result, bool nullOrEmpty, NullOrEmptyConversion conversion, Func<TResult> createEmpty) where TResult : class
        {
            if (!nullOrEmpty)
                return result;
            switch (conversion)
            {
                case NullOrEmptyConversion.NoConversion:
                    return result;
                case NullOrEmptyConversion.ToNull:
                    return null;
                case NullOrEmptyConversion.ToEmpty:
                    return result ?? createEmpty();
                default:
                    throw new NotSupportedValueException<NullOrEmptyConversion>(conversion);
            }
        }
    }
}
