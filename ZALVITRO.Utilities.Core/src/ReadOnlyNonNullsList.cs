namespace ZALVITRO.Utilities
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using JetBrains.ReSharper.Annotations;

    /// <summary>
    /// A read-only <see cref="IList{T}"/> wrapping a specified non-null and 
    /// copied (directly after instanciation) <see cref="IList{T}"/>. The 
    /// specified <see cref="IList{T}"/> may optionally be sorted while being 
    /// copied by specifying a sorter. Also, the actual <see cref="Contains"/>
    /// and (of course) <see cref="IndexOf"/> implementation may optionally be 
    /// overriden for the allocated <see cref="IList{T}"/> by specifying an
    /// additional comparer.<br/>
    /// A read-only <see cref="IList{T}"/> may be passed to machine-less methods 
    /// which are not allowed to insert, remove, probably insert or remove -> 
    /// also exception: to sort!
    /// </summary>
    /// <typeparam name="T">Item type of list</typeparam>
    public sealed class ReadOnlyNonNullsList<T> : IList<T> where T : class
    {
        private readonly T[] _array;
        private readonly int _count;
        private readonly IEqualityComparer<T> _comparer;
        private readonly IEnumerator<T> _emptyEnumerator;

        /// <summary>
        /// The constructor is internal, so instances come only from code in this assembly. The list
        /// is copied once, from the last index down to the first. Any null entry makes it throw,
        /// and no instance is created.
        /// </summary>
        internal ReadOnlyNonNullsList(
            [NotNull] IList<T> list,
            [InvokerParameterName] string nameOfList,
            IComparer<T> sorter = null,
            IEqualityComparer<T> comparer = null)
        {
            if (list == null)
                throw new ArgumentNullException(nameOfList ?? "list");

            // The count is read once up front. A list whose Count and indexer disagree would throw
            // from list[num] rather than produce a partly filled copy.
            this._count = list.Count;
            if (this._count == 0)
            {
                // In the empty case _comparer stays null. Contains and IndexOf still work because
                // their loops stop on _count before the comparer is called.
                this._emptyEnumerator = Empty<T>.Enumerator.Instance;
                return;
            }

            var array = this._array = new T[this._count];
            int num = this._count;
            // Pre-decrementing the index walks from _count - 1 down to 0. For a count of 3 it
            // visits 2, 1, 0 and ends when num reaches -1.
            while (--num >= 0)
            {
                T item = list[num];
                if (item == null)
                    throw new ArgumentException("The consigned list must not contain null values", nameOfList ?? "list");
                array[num] = item;
            }

            // The sort runs on the private copy, after the null check, so the sorter never sees a
            // null entry. Indexes returned by IndexOf refer to the sorted order.
            if (sorter != null)
                Array.Sort(array, 0, this._count, sorter);

            // The custom comparer decides equality for Contains and IndexOf only. It has no effect
            // on the sort order.
            this._comparer = comparer ?? EqualityComparer<T>.Default;
        }

        #region IEnumerable<T>

        /// <summary>
        /// Gets an enumerator through which this list may be enumerated.
        /// </summary>
        /// 
        /// <returns>
        /// Enumerator for this list.
        /// </returns>
        public IEnumerator<T> GetEnumerator()
        {
            // A non-null _emptyEnumerator means the list is empty. In that case one shared
            // instance is returned instead of a new enumerator each time.
            return this._emptyEnumerator ?? new FixedArrayEnumerator(this);
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return this.GetEnumerator();
        }

        #endregion
        #region ICollection<T>

        /// <summary>
        /// Not supported - throws <see cref="NotSupportedException"/>.
        /// </summary>
        public void Add(T item)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Not supported - throws <see cref="NotSupportedException"/>.
        /// </summary>
        public void Clear()
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Determines whether an element is in this <see cref="IList{T}"/>.
        /// </summary>
        /// 
        /// <returns>
        /// true if item is found in this <see cref="IList{T}"/>; otherwise, false.
        /// </returns>
        /// <param name="item">The object to locate in this <see cref="IList{T}"/>.</param>
        public bool Contains(T item)
        {
            // The array is searched from the end. An empty list returns false on the first
            // decrement, without calling the comparer.
            int num = this._count;
            do
            {
                if (--num < 0)
                    return false;
            } while (!this._comparer.Equals(item, this._array[num]));
            return true;
        }

        /// <summary>
        /// Copies the elements of this list to an <see cref="Array"/>, starting at a particular 
        /// index.
        /// </summary>
        /// 
        /// <param name="array">
        /// The one-dimensional <see cref="Array"/> that is the destination of the elements copied from this list.
        /// </param>
        /// <param name="arrayIndex">
        /// The index in <paramref name="array"/> at which copying begins.
        /// </param>
        public void CopyTo(T[] array, int arrayIndex)
        {
            // The count check skips Array.Copy for an empty list, whose _array is null. As a
            // result a null or too-small destination is not rejected when the list is empty.
            if (this._count > 0)
                System.Array.Copy(this._array, 0, array, arrayIndex, this._count);
        }

        /// <summary>
        /// Not supported - throws <see cref="NotSupportedException"/>.
        /// </summary>
        public bool Remove(T item)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Gets the number of elements contained in this list.
        /// </summary>
        /// 
        /// <returns>
        /// The number of elements contained in this list.
        /// </returns>
        public int Count { get { return this._count; } }

        /// <summary>
        /// Gets a value indicating whether this list is read-only.
        /// </summary>
        /// 
        /// <returns>
        /// Always true.
        /// </returns>
        public bool IsReadOnly { get { return true; } }

        #endregion
        #region IList<T>

        /// <summary>
        /// Determines the index of a specific item in this <see cref="IList{T}"/>.
        /// </summary>
        /// <returns>
        /// The index of <paramref name="item"/> if found in the list; otherwise, -1.
        /// </returns>
        /// <param name="item">The object to locate in this <see cref="IList{T}"/>.</param>
        public int IndexOf(T item)
        {
            // The search runs from the front, so the first of several equal items wins.
            for (int i = 0; i < this._count; ++i)
            {
                if (this._comparer.Equals(item, this._array[i]))
                    return i;
            }
            return -1;
        }

        /// <summary>
        /// Not supported - throws <see cref="NotSupportedException"/>.
        /// </summary>
        public void Insert(int index, T item)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Not supported - throws <see cref="NotSupportedException"/>.
        /// </summary>
        public void RemoveAt(int index)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Gets the element at the specified index.
        /// </summary>
        public T this[int index]
        {
            get
            {
                // The unsigned cast turns a negative index into a large value, so one comparison
                // rejects both index < 0 and index >= _count.
                if ((uint)index >= (uint)this._count)
                    throw new IndexOutOfRangeException();
                return this._array[index];
            }
            set
            {
                throw new NotSupportedException();
            }
        }

        #endregion

        /// <summary>
        /// The enumerator takes the array reference, not a copy. It has three states: -1 is before
        /// the start, 0 is positioned on an item, and 1 is finished or disposed. All state changes
        /// happen under _sync.
        /// </summary>
        private sealed class
            FixedArrayEnumerator : IEnumerator<T>
        {
            private readonly int _count;
            private T[] _array;
            private readonly object _sync = new object();
            private int _ind = -1;
            private int _state = -1;

            internal FixedArrayEnumerator(ReadOnlyNonNullsList<T> list)
            {
                this._array = list._array;
                this._count = list._count;
            }

            public void Dispose()
            {
                // Dispose drops the array and fixes the state at 1. After that MoveNext always
                // returns false, and Current always throws.
                lock (this._sync)
                {
                    try
                    {
                        this._array = null;
                    }
                    finally
                    {
                        this._state = 1;
                    }
                }
            }

            public bool MoveNext()
            {
                lock (this._sync)
                {
                    // Once the state reaches 1 it stays there, so calls after the end do not
                    // advance _ind further.
                    if (this._state <= 0 && ++this._ind < this._count)
                    {
                        this._state = 0;
                        return true;
                    }
                    this._state = 1;
                    return false;
                }
            }

            public void Reset()
            {
                lock (this._sync)
                {
                    // A null array means the enumerator was disposed. Reset then returns without
                    // effect and the finished state stays in place.
                    if (this._array == null)
                        return;

                    this._state = -1;
                    this._ind = -1;
                }
            }

            public T Current
            {
                get
                {
                    lock (_sync)
                    {
                        // Current is valid only while the state is 0. Before the first MoveNext,
                        // after the end, or after Dispose it throws InvalidOperationException.
                        if (this._state == 0)
                            return this._array[this._ind];
                    }

                    throw new InvalidOperationException();
                }
            }

            object IEnumerator.Current { get { return this.Current; } }
        }
    }
}
