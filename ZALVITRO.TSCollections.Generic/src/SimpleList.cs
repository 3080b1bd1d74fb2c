/*
 * Wraps a List<T> behind one private lock object, and every public member holds that lock for the
 * length of its underlying List call. Each single call is therefore atomic, but a sequence of
 * calls is not: another thread can change the list between them. To run several steps as one unit,
 * callers use DoSynchronized or lock the object returned by GetSyncObj. The Extract members read
 * and remove in one locked step, which suits queue- or stack-style consumers. Results handed out
 * (arrays, ranges, extracted lists, clones) are new containers, not views of the inner list.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using JetBrains.ReSharper.Annotations;

namespace ZALVITRO.TSCollections.Generic
{
    public sealed class SimpleList<T> : ICloneable
    {
        /// <summary>
        /// The only storage; no member returns it directly, so every access to it goes through the
        /// _sync lock.
        /// </summary>
        private readonly List<T> _list;
        /// <summary>
        /// Guards every read and write of _list. It is also handed out by GetSyncObj, so outside
        /// code that locks it blocks all members of this list until it releases it.
        /// </summary>
        private readonly object _sync = new object();

        [PublicAPI]
        public SimpleList()
        {
            _list = new List<T>();
        }

        public SimpleList(Int32 capacity)
        {
            _list = new List<T>(capacity);
        }

        /// <summary>
        /// A null collection yields an empty list instead of an exception.
        /// </summary>
        public SimpleList([CanBeNull] IEnumerable<T> collection)
        {
            _list = collection != null ? new List<T>(collection) : new List<T>();
        }

        [PublicAPI]
        public Int32 Count
        {
            [Pure]
            get
            {
                lock(_sync)
                    return _list.Count;
            }
        }

        [PublicAPI]
        public Boolean IsReadOnly
        {
            // The value is a constant, so no lock is needed.
            [Pure]
            get { return false; }
        }

        [PublicAPI]
        public void Add([CanBeNull] T item)
        {
            lock(_sync)
                _list.Add(item);
        }

        [PublicAPI]
        [Pure]
        public Boolean Contains([CanBeNull] T item)
        {
            lock(_sync)
                return _list.Contains(item);
        }

        [ContractAnnotation("array:null=>halt"), PublicAPI]
        public void CopyTo([NotNull] T[] array, Int32 arrayIndex)
        {
            lock(_sync)
                _list.CopyTo(array, arrayIndex);
        }

        /// <summary>
        /// The Contains check and the Add run under the same lock, so two threads offering equal
        /// items cannot both succeed. Equality is the default comparer used by List.Contains, and
        /// the check scans the whole list.
        /// </summary>
        [PublicAPI]
        public Boolean TryAdd([CanBeNull] T item)
        {
            lock(_sync)
            {
                if(_list.Contains(item))
                    return false;
                _list.Add(item);
                return true;
            }
        }

        [PublicAPI]
        public void AddRange([CanBeNull] IEnumerable<T> items)
        {
            // A null sequence is ignored rather than rejected.
            lock(_sync)
                if(items != null)
                    _list.AddRange(items);
        }

        [Pure, PublicAPI]
        public Int32 IndexOf([CanBeNull] T item)
        {
            lock(_sync)
                return _list.IndexOf(item);
        }

        [Pure, PublicAPI]
        public Int32 LastIndexOf([CanBeNull] T item)
        {
            lock(_sync)
                return _list.LastIndexOf(item);
        }

        [Pure, PublicAPI]
        public Int32 IndexOf([CanBeNull] T item, Int32 index)
        {
            lock(_sync)
                return _list.IndexOf(item, index);
        }

        [Pure, PublicAPI]
        public Int32 LastIndexOf([CanBeNull] T item, Int32 index)
        {
            lock(_sync)
                return _list.LastIndexOf(item, index);
        }

        [Pure, PublicAPI]
        public Int32 IndexOf([CanBeNull] T item, Int32 index, Int32 count)
        {
            lock(_sync)
                return _list.IndexOf(item, index, count);
        }

        [Pure, PublicAPI]
        public Int32 LastIndexOf([CanBeNull] T item, Int32 index, Int32 count)
        {
            lock(_sync)
                return _list.LastIndexOf(item, index, count);
        }

        [PublicAPI]
        public void Insert(Int32 ind, [CanBeNull] T item)
        {
            lock(_sync)
                _list.Insert(ind, item);
        }

        [PublicAPI]
        public void InsertRange(Int32 ind, [CanBeNull] IEnumerable<T> collection)
        {
            lock(_sync)
                if(collection != null)
                    _list.InsertRange(ind, collection);
        }

        [PublicAPI]
        public void RemoveAt(Int32 index)
        {
            lock(_sync)
                _list.RemoveAt(index);
        }

        [PublicAPI]
        public void RemoveRange(Int32 index, Int32 count)
        {
            lock(_sync)
                _list.RemoveRange(index, count);
        }

        [PublicAPI]
        public T this[Int32 index]
        {
            [Pure]
            get
            {
                lock(_sync)
                    return _list[index];
            }
            set
            {
                lock(_sync)
                    _list[index] = value;
            }
        }

        /// <summary>
        /// Removes from the end, giving stack (last-in, first-out) order. On an empty list it
        /// returns default(T), so an empty list and a stored default value look the same to the
        /// caller.
        /// </summary>
        [PublicAPI, CanBeNull]
        public T ExtractOne()
        {
            lock(_sync)
            {
                T result;
                Int32 last = _list.Count;
                // Example: with [a, b, c], last goes from 3 to 2, c is returned and [a, b]
                // remains; with an empty list, last becomes -1 and the else branch returns
                // default(T).
                if(--last >= 0)
                {
                    result = _list[last];
                    _list.RemoveAt(last);
                }
                else
                    result = default(T);
                return result;
            }
        }

        /// <summary>
        /// Removes from the front, giving queue order; RemoveAt(0) shifts every remaining element
        /// down by one.
        /// </summary>
        [PublicAPI, CanBeNull]
        public T ExtractFirst()
        {
            lock(_sync)
            {
                if(_list.Count == 0)
                    return default(T);

                T result = _list[0];
                _list.RemoveAt(0);
                return result;
            }
        }

        /// <summary>
        /// Removes and returns the first element that match accepts, or default(T) if none does.
        /// match runs while the lock is held, so other threads wait until it returns.
        /// </summary>
        [ContractAnnotation("null=>halt; =>canbenull"), PublicAPI]
        public T ExtractFirst([NotNull] Predicate<T> match)
        {
            lock(_sync)
            {
                Int32 index = _list.FindIndex(match);
                if(index < 0)
                    return default(T);

                T result = _list[index];
                _list.RemoveAt(index);
                return result;
            }
        }

        /// <summary>
        /// Copies and clears under one lock, so no item added by another thread can fall between
        /// the copy and the clear. The returned list is independent of this one.
        /// </summary>
        [PublicAPI, NotNull]
        public List<T> ExtractAll()
        {
            lock(_sync)
            {
                List<T> result = new List<T>(_list);
                _list.Clear();
                return result;
            }
        }

        /// <summary>
        /// Takes up to count items from the front in their stored order. Example: with 5 items,
        /// count 3 returns the first 3 and leaves 2; count 10 is clamped to 5 and empties the list.
        /// A zero or negative count returns an empty list.
        /// </summary>
        [PublicAPI, NotNull]
        public List<T> ExtractUpTo(Int32 count)
        {
            // The result starts with no capacity and is sized only once the clamped count is
            // known.
            List<T> result = new List<T>(0);
            lock(_sync)
            {
                count = Math.Min(count, _list.Count);
                if(count > 0)
                {
                    result.Capacity = count;
                    result.AddRange(_list.GetRange(0, count));
                    _list.RemoveRange(0, count);
                }
            }
            return result;
        }

        [PublicAPI]
        public void Clear()
        {
            lock(_sync)
                _list.Clear();
        }

        [PublicAPI]
        public void Remove([CanBeNull] T item)
        {
            lock(_sync)
                _list.Remove(item);
        }

        [ContractAnnotation("null=>halt"), PublicAPI]
        public Boolean RemoveFirst([NotNull] Predicate<T> match)
        {
            lock(_sync)
            {
                Int32 index = _list.FindIndex(match);
                if(index < 0)
                    return false;
                _list.RemoveAt(index);
                return true;
            }
        }

        [ContractAnnotation("null=>halt"), PublicAPI]
        public Int32 RemoveAll([NotNull] Predicate<T> match)
        {
            lock(_sync)
                return _list.RemoveAll(match);
        }

        [Pure, PublicAPI, NotNull]
        public T[] ToArray()
        {
            lock(_sync)
                return _list.ToArray();
        }

        /// <summary>
        /// Wraps a snapshot array, so later changes to this list do not show through the returned
        /// collection.
        /// </summary>
        [Pure, PublicAPI, NotNull]
        public ReadOnlyCollection<T> AsReadOnly()
        {
            lock(_sync)
                return Array.AsReadOnly(_list.ToArray());
        }

        /// <summary>
        /// The list must already be sorted by the same ordering; a negative result is the bitwise
        /// complement of the index where item would be inserted.
        /// </summary>
        [Pure, PublicAPI]
        public Int32 BinarySearch([CanBeNull] T item)
        {
            lock(_sync)
                return _list.BinarySearch(item);
        }

        [Pure, PublicAPI]
        public Int32 BinarySearch([CanBeNull] T item, [CanBeNull] IComparer<T> comparer)
        {
            lock(_sync)
                return _list.BinarySearch(item, comparer);
        }

        [Pure, PublicAPI]
        public Int32 BinarySearch(Int32 index, Int32 count, [CanBeNull] T item, [CanBeNull] IComparer<T> comparer)
        {
            lock(_sync)
                return _list.BinarySearch(index, count, item, comparer);
        }

        /// <summary>
        /// converter runs once per element while the lock is held.
        /// </summary>
        [ContractAnnotation("null=>halt; =>notnull"), Pure, PublicAPI, NotNull]
        public List<TOutput> ConvertAll<TOutput>(Converter<T, TOutput> converter)
        {
            lock(_sync)
                return _list.ConvertAll(converter);
        }

        [ContractAnnotation("null=>halt"), Pure, PublicAPI]
        public Boolean Exists([NotNull] Predicate<T> match)
        {
            lock(_sync)
                return _list.Exists(match);
        }

        [ContractAnnotation("null=>halt; =>canbenull"), Pure, PublicAPI, CanBeNull]
        public T Find([NotNull] Predicate<T> match)
        {
            lock(_sync)
                return _list.Find(match);
        }

        [ContractAnnotation("null=>halt; =>canbenull"), PublicAPI, Pure, CanBeNull]
        public T FindLast([NotNull] Predicate<T> match)
        {
            lock(_sync)
                return _list.FindLast(match);
        }

        [ContractAnnotation("null=>halt; =>notnull"), Pure, PublicAPI, NotNull]
        public List<T> FindAll([NotNull] Predicate<T> match)
        {
            lock(_sync)
                return _list.FindAll(match);
        }

        [ContractAnnotation("null=>halt"), Pure, PublicAPI]
        public Int32 FindIndex([NotNull] Predicate<T> match)
        {
            lock(_sync)
                return _list.FindIndex(match);
        }

        [ContractAnnotation("null=>halt"), Pure, PublicAPI]
        public Int32 FindLastIndex([NotNull] Predicate<T> match)
        {
            lock(_sync)
                return _list.FindLastIndex(match);
        }

        [ContractAnnotation("match:null=>halt"), Pure, PublicAPI]
        public Int32 FindIndex(Int32 startIndex, [NotNull] Predicate<T> match)
        {
            lock(_sync)
                return _list.FindIndex(startIndex, match);
        }

        [ContractAnnotation("match:null=>halt"), Pure, PublicAPI]
        public Int32 FindLastIndex(Int32 startIndex, [NotNull] Predicate<T> match)
        {
            lock(_sync)
                return _list.FindLastIndex(startIndex, match);
        }

        [ContractAnnotation("match:null=>halt"), Pure, PublicAPI]
        public Int32 FindIndex(Int32 startIndex, Int32 count, [NotNull] Predicate<T> match)
        {
            lock(_sync)
                return _list.FindIndex(startIndex, count, match);
        }

        [ContractAnnotation("match:null=>halt"), Pure, PublicAPI]
        public Int32 FindLastIndex(Int32 startIndex, Int32 count, [NotNull] Predicate<T> match)
        {
            lock(_sync)
                return _list.FindLastIndex(startIndex, count, match);
        }

        [ContractAnnotation("null=>halt"), Pure, PublicAPI]
        public Boolean TrueForAll([NotNull] Predicate<T> match)
        {
            lock(_sync)
                return _list.TrueForAll(match);
        }

        [Pure, PublicAPI, NotNull]
        public List<T> GetRange(Int32 index, Int32 count)
        {
            lock(_sync)
                return _list.GetRange(index, count);
        }

        /// <summary>
        /// Returns this so calls can be chained. The lock covers only the reversal, so the returned
        /// list can change again before the caller uses it.
        /// </summary>
        [PublicAPI, NotNull]
        public SimpleList<T> Reverse()
        {
            lock(_sync)
                _list.Reverse();
            return this;
        }

        [PublicAPI, NotNull]
        public SimpleList<T> Reverse(Int32 index, Int32 count)
        {
            lock(_sync)
                _list.Reverse(index, count);
            return this;
        }

        [PublicAPI]
        public void TrimExcess()
        {
            lock(_sync)
                _list.TrimExcess();
        }

        /// <summary>
        /// Lets callers hold the list's lock across several calls. Monitor locks are reentrant, so
        /// members called on this list from the same thread while it is held still work.
        /// </summary>
        [PublicAPI, NotNull]
        public Object GetSyncObj() { return _sync; }

        /// <summary>
        /// This nested delegate hides System.Func inside the class. It receives the list itself so
        /// the body can call its members under the lock.
        /// </summary>
        [PublicAPI]
        public delegate TResult Func<out TResult>(SimpleList<T> innerList);

        /// <summary>
        /// A null action does nothing, unlike the Func overload, which throws.
        /// </summary>
        [PublicAPI]
        public void DoSynchronized([CanBeNull] Action<SimpleList<T>> action)
        {
            if(action != null)
                lock(_sync)
                    action(this);
        }

        [ContractAnnotation("null=>halt"), PublicAPI]
        public TResult DoSynchronized<TResult>([NotNull] Func<TResult> func)
        {
            if(func == null)
                throw new ArgumentNullException("func");
            lock(_sync)
                return func(this);
        }

        /// <summary>
        /// Makes a shallow copy: the elements are shared, but the new list has its own storage and
        /// its own lock. result.AddRange takes the new list's lock while this list's lock is held,
        /// and no other thread can see the new list yet.
        /// </summary>
        [Pure, PublicAPI]
        public Object Clone()
        {
            lock(_sync)
            {
                SimpleList<T> result = new SimpleList<T>(_list.Count);
                result.AddRange(_list);
                return result;
            }
        }
    }
}
