#region using
using System;
using System.Collections;
using System.Collections.Generic;
using JetBrains.ReSharper.Annotations;
#endregion

namespace ZALVITRO.Utilities
{
	/// <summary>
	/// Represents a list that splits the base list to parts.
	/// </summary>
	public class PartedList<T> : IEnumerable<IList<T>>
	{
		#region Private fields
		/// <summary>
		/// A null list passed to the constructor is replaced by the shared empty array, so this
		/// field is never null.
		/// </summary>
		[NotNull]
		private readonly IList<T> _list;
		/// <summary>
		/// Layout: _numberOfFirstParts parts of _firstPartsLength, then one last part of
		/// _lastPartLength when it is above zero.
		/// </summary>
		private readonly int _firstPartsLength, _numberOfFirstParts, _lastPartLength;
		#endregion

		#region Nested Types

		#region ListPart
		/// <summary>
		/// Read-only view of a range of the base list; it holds no copy, so later changes to the
		/// base list show through.
		/// </summary>
		private sealed class ListPart : IList<T>
		{
			#region Private fields
			[NotNull]
			private readonly IList<T> _baseList;
			/// <summary>
			/// _endIndex is exclusive: the view covers [_startIndex, _startIndex + _count).
			/// </summary>
			private readonly int _startIndex, _count, _endIndex;
			#endregion

			#region Constructor
			/// <summary>
			/// Initializes a new instance of the <see cref="ListPart"/> class.
			/// </summary>
			internal ListPart([NotNull] IList<T> baseList, int startIndex, int count)
			{
				_baseList = baseList;
				_startIndex = startIndex;
				_count = count;
				_endIndex = _startIndex + _count;
			}
			#endregion

			#region Implementation of interfaces
			/// <summary>
			/// Returns an enumerator that iterates through the collection.
			/// </summary>
			/// <returns>
			/// A <see cref="T:System.Collections.Generic.IEnumerator`1"/> that can be used to iterate through the collection.
			/// </returns>
			IEnumerator<T> IEnumerable<T>.GetEnumerator()
			{
				for (int index = _startIndex; index < _endIndex; index++)
					yield return _baseList[index];
			}
			/// <summary>
			/// Returns an enumerator that iterates through a collection.
			/// </summary>
			/// <returns>
			/// An <see cref="T:System.Collections.IEnumerator"/> object that can be used to iterate through the collection.
			/// </returns>
			IEnumerator IEnumerable.GetEnumerator()
			{
				return ((IEnumerable<T>)this).GetEnumerator();
			}
			/// <summary>
			/// Adds an item to the <see cref="T:System.Collections.Generic.ICollection`1"/>.
			/// </summary>
			/// <param name="item">The object to add to the <see cref="T:System.Collections.Generic.ICollection`1"/>.</param>
			/// <exception cref="T:System.NotSupportedException">The <see cref="T:System.Collections.Generic.ICollection`1"/> is read-only.</exception>
			void ICollection<T>.Add(T item)
			{
				throw new NotSupportedException();
			}
			/// <summary>
			/// Inserts an item to the <see cref="T:System.Collections.Generic.IList`1"/> at the specified index.
			/// </summary>
			/// <param name="index">The zero-based index at which <paramref name="item"/> should be inserted.</param>
			/// <param name="item">The object to insert into the <see cref="T:System.Collections.Generic.IList`1"/>.</param>
			/// <exception cref="T:System.NotSupportedException">The <see cref="T:System.Collections.Generic.IList`1"/> is read-only.</exception>
			void IList<T>.Insert(int index, T item)
			{
				throw new NotSupportedException();
			}
			/// <summary>
			/// Removes all items from the <see cref="T:System.Collections.Generic.ICollection`1"/>.
			/// </summary>
			/// <exception cref="T:System.NotSupportedException">The <see cref="T:System.Collections.Generic.ICollection`1"/> is read-only.</exception>
			void ICollection<T>.Clear()
			{
				throw new NotSupportedException();
			}
			/// <summary>
			/// Removes the first occurrence of a specific object from the <see cref="T:System.Collections.Generic.ICollection`1"/>.
			/// </summary>
			/// <returns>
			/// true if <paramref name="item"/> was successfully removed from the <see cref="T:System.Collections.Generic.ICollection`1"/>; otherwise, false. This method also returns false if <paramref name="item"/> is not found in the original <see cref="T:System.Collections.Generic.ICollection`1"/>.
			/// </returns>
			/// <param name="item">The object to remove from the <see cref="T:System.Collections.Generic.ICollection`1"/>.</param>
			/// <exception cref="T:System.NotSupportedException">The <see cref="T:System.Collections.Generic.ICollection`1"/> is read-only.</exception>
			bool ICollection<T>.Remove(T item)
			{
				throw new NotSupportedException();
			}
			/// <summary>
			/// Removes the <see cref="T:System.Collections.Generic.IList`1"/> item at the specified index.
			/// </summary>
			/// <param name="index">The zero-based index of the item to remove.</param>
			/// <exception cref="T:System.NotSupportedException">The <see cref="T:System.Collections.Generic.IList`1"/> is read-only.</exception>
			void IList<T>.RemoveAt(int index)
			{
				throw new NotSupportedException();
			}
			/// <summary>
			/// Determines whether the <see cref="T:System.Collections.Generic.ICollection`1"/> contains a specific value.
			/// </summary>
			/// <returns>
			/// true if <paramref name="item"/> is found in the <see cref="T:System.Collections.Generic.ICollection`1"/>; otherwise, false.
			/// </returns>
			/// <param name="item">The object to locate in the <see cref="T:System.Collections.Generic.ICollection`1"/>.</param>
			bool ICollection<T>.Contains(T item)
			{
				for (int index = _startIndex; index < _endIndex; index++)
					if (Equals(_baseList[index], item))
						return true;
				return false;
			}
			/// <summary>
			/// Copies the elements of the <see cref="T:System.Collections.Generic.ICollection`1"/> to an <see cref="T:System.Array"/>, starting at a particular <see cref="T:System.Array"/> index.
			/// </summary>
			/// <param name="array">The one-dimensional <see cref="T:System.Array"/> that is the destination of the elements copied from <see cref="T:System.Collections.Generic.ICollection`1"/>. The <see cref="T:System.Array"/> must have zero-based indexing.</param>
			/// <param name="arrayIndex">The zero-based index in <paramref name="array"/> at which copying begins.</param>
			/// <exception cref="T:System.ArgumentNullException"><paramref name="array"/> is null.</exception>
			/// <exception cref="T:System.ArgumentOutOfRangeException"><paramref name="arrayIndex"/> is less than 0.</exception>
			/// <exception cref="T:System.ArgumentException"><paramref name="array"/> is multidimensional.-or-<paramref name="arrayIndex"/> is equal to or greater than the length of <paramref name="array"/>.-or-The number of elements in the source <see cref="T:System.Collections.Generic.ICollection`1"/> is greater than the available space from <paramref name="arrayIndex"/> to the end of the destination <paramref name="array"/>.-or-Type <typeparamref name="T"/> cannot be cast automatically to the type of the destination <paramref name="array"/>.</exception>
			void ICollection<T>.CopyTo(T[] array, int arrayIndex)
			{
				if (array == null)
					throw new ArgumentNullException("array");
				// The remaining space must hold all _count items before anything is written, so a
				// short array is left untouched.
				if (array.Length - arrayIndex < _count)
					throw new ArgumentException();
				for (int index = _startIndex; index < _endIndex; index++)
					array[arrayIndex++] = _baseList[index];
			}
			/// <summary>
			/// Gets the number of elements contained in the <see cref="T:System.Collections.Generic.ICollection`1"/>.
			/// </summary>
			/// <returns>
			/// The number of elements contained in the <see cref="T:System.Collections.Generic.ICollection`1"/>.
			/// </returns>
			int ICollection<T>.Count
			{
				get { return _count; }
			}
			/// <summary>
			/// Gets a value indicating whether the <see cref="T:System.Collections.Generic.ICollection`1"/> is read-only.
			/// </summary>
			/// <returns>
			/// true if the <see cref="T:System.Collections.Generic.ICollection`1"/> is read-only; otherwise, false.
			/// </returns>
			bool ICollection<T>.IsReadOnly
			{
				get { return true; }
			}
			/// <summary>
			/// Determines the index of a specific item in the <see cref="T:System.Collections.Generic.IList`1"/>.
			/// </summary>
			/// <returns>
			/// The index of <paramref name="item"/> if found in the list; otherwise, -1.
			/// </returns>
			/// <param name="item">The object to locate in the <see cref="T:System.Collections.Generic.IList`1"/>.</param>
			int IList<T>.IndexOf(T item)
			{
				for (int index = _startIndex; index < _endIndex; index++)
					if (Equals(_baseList[index], item))
						return index - _startIndex;
				return -1;
			}
			/// <summary>
			/// Gets or sets the element at the specified index.
			/// </summary>
			/// <returns>
			/// The element at the specified index.
			/// </returns>
			/// <param name="index">The zero-based index of the element to get or set.</param>
			/// <exception cref="T:System.ArgumentOutOfRangeException"><paramref name="index"/> is not a valid index in the <see cref="T:System.Collections.Generic.IList`1"/>.</exception>
			/// <exception cref="T:System.NotSupportedException">The property is set and the <see cref="T:System.Collections.Generic.IList`1"/> is read-only.</exception>
			T IList<T>.this[int index]
			{
				get
				{
					// Bounds are checked against the part, so an index that is valid in the base
					// list but lies outside this part still throws.
					if (index < 0 || index >= _count)
						throw new ArgumentOutOfRangeException("index");
					return _baseList[_startIndex + index];
				}
				set { throw new NotSupportedException(); }
			}
			#endregion
		}
		#endregion

		#endregion

		#region Public methods
		/// <summary>
		/// Initializes a new instance of the <see cref="PartedList&lt;T&gt;"/> class.
		/// </summary>
		/// <param name="list">The list.</param>
		/// <param name="lowerLimit">The minimum number of elements in a part of list.</param>
		/// <param name="upperLimit">The maximum number of elements in a part of list.</param>
		public PartedList(IList<T> list, int lowerLimit, int upperLimit)
		{
			// A zero lower limit would divide by zero when the number of full parts is computed
			// below.
			if (lowerLimit <= 0)
				throw new ArgumentOutOfRangeException("lowerLimit", lowerLimit, "lowerLimit must be greater than zero");
			if (upperLimit < lowerLimit)
				throw new ArgumentOutOfRangeException("upperLimit", upperLimit, "upperLimit must be greater than or equal to lowerLimit");
			_list = list ?? Empty<T>.Array;
			int count = _list.Count;
			// A list that fits in one part gives a single part, or none when empty, because
			// nothing is yielded for length zero.
			if (count <= upperLimit)
			{
				_lastPartLength = count;
				return;
			}
			_firstPartsLength = lowerLimit;
			// Example: count 23, lower 5, upper 8 gives 4 parts of 5 and a remainder of 3.
			_numberOfFirstParts = count / _firstPartsLength;
			_lastPartLength = count - _numberOfFirstParts * _firstPartsLength;
			// The remainder joins one full part when the two fit under the upper limit: 3 + 5 = 8
			// <= 8, so 3 parts of 5 and a last part of 8. Otherwise the short remainder remains
			// its own part and may fall below lowerLimit.
			if (_lastPartLength + _firstPartsLength <= upperLimit)
			{
				_numberOfFirstParts--;
				_lastPartLength += _firstPartsLength;
			}
		}
		#endregion

		#region Implementation of interfaces
		/// <summary>
		/// Returns an enumerator that iterates through the collection.
		/// </summary>
		/// <returns>
		/// A <see cref="T:System.Collections.Generic.IEnumerator`1"/> that can be used to iterate through the collection.
		/// </returns>
		public IEnumerator<IList<T>> GetEnumerator()
		{
			// Parts are made when enumerated and share the base list; the bounds are fixed when
			// the constructor runs, so items added later are never included.
			for (int partInd = 0; partInd < _numberOfFirstParts; partInd++)
				yield return new ListPart(_list, partInd * _firstPartsLength, _firstPartsLength);
			if (_lastPartLength > 0)
				yield return new ListPart(_list, _numberOfFirstParts * _firstPartsLength, _lastPartLength);
		}
		/// <summary>
		/// Returns an enumerator that iterates through a collection.
		/// </summary>
		/// <returns>
		/// An <see cref="T:System.Collections.IEnumerator"/> object that can be used to iterate through the collection.
		/// </returns>
		IEnumerator IEnumerable.GetEnumerator()
		{
			return GetEnumerator();
		}
		#endregion
	}
}
