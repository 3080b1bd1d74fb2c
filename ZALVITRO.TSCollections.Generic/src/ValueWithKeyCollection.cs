/*
 * Stores values in a dictionary indexed by the key each value reports through IImmutableKey, so
 * callers add items without passing a key separately. Lookups and changes take one private lock,
 * and the lookups that can miss return either the DefaultItem property or a default supplied by
 * the caller. AsReadOnly returns a copy taken under the lock and wrapped so that its mutators
 * throw InvalidOperationException. Later changes to the collection do not reach that copy.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace ZALVITRO.TSCollections.Generic
{
	// ReSharper disable once ClassNeverInstantiated.Global
	public sealed class ValueWithKeyCollection<TKey,TValue>: IValueWithKeyDictionary<TKey,TValue> where TValue: IImmutableKey<TKey>
	{
		/// <summary>
		/// Private, so only this class can lock on it.
		/// </summary>
		private readonly Object _sync=new Object();
		private readonly Dictionary<TKey,TValue> _dictionary=new Dictionary<TKey,TValue>();

		// ReSharper disable once MemberCanBePrivate.Global
		public ValueWithKeyCollection()
		{
			_dictionary=new Dictionary<TKey,TValue>();
		}

		// ReSharper disable once MemberCanBePrivate.Global
		public ValueWithKeyCollection(IDictionary<TKey,TValue> dictionary)
		{
			_dictionary=new Dictionary<TKey,TValue>(dictionary);
		}

		// ReSharper disable once MemberCanBePrivate.Global
		public ValueWithKeyCollection(IDictionary<TKey,TValue> dictionary,IEqualityComparer<TKey> comparer)
		{
			_dictionary=new Dictionary<TKey,TValue>(dictionary,comparer);
		}

		// ReSharper disable once MemberCanBePrivate.Global
		public ValueWithKeyCollection(IEqualityComparer<TKey> comparer)
		{
			_dictionary=new Dictionary<TKey,TValue>(comparer);
		}

		// ReSharper disable once MemberCanBePrivate.Global
		public ValueWithKeyCollection(int capacity)
		{
			_dictionary=new Dictionary<TKey,TValue>(capacity);
		}

		// ReSharper disable once MemberCanBePrivate.Global
		public ValueWithKeyCollection(int capacity,IEqualityComparer<TKey> comparer)
		{
			_dictionary=new Dictionary<TKey,TValue>(capacity,comparer);
		}

		public IEnumerator<TValue> GetEnumerator()
		{
			lock(_sync)
			{
				// The enumerator is obtained under the lock, but the enumeration itself runs after
				// the lock has been released.
				return _dictionary.Values.GetEnumerator();
			}
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return GetEnumerator();
		}

		public void Add(TValue item)
		{
			if (item==null)
			{
				throw new ArgumentNullException("item");
			}
			// The key becomes the dictionary key, so both the item and its key must be non-null; a
			// duplicate key makes Dictionary.Add throw ArgumentException.
			if (item.ImmutableKey==null)
			{
				throw new ArgumentException("The key of 'item' is null","item");
			}
			lock(_sync)
			{
				_dictionary.Add(item.ImmutableKey,item);
			}
		}

		public void Clear()
		{
			lock(_sync)
			{
				_dictionary.Clear();
			}
		}

		public bool Contains(TValue item)
		{
			lock(_sync)
			{
				// Matches by value using the default equality of TValue, scanning the entries
				// rather than looking up the item's key.
				return _dictionary.ContainsValue(item);
			}
		}

		public void CopyTo(TValue[] array,int arrayIndex)
		{
			lock(_sync)
			{
				_dictionary.Values.CopyTo(array,arrayIndex);
			}
		}

		// ReSharper disable once AssignNullToNotNullAttribute
		public bool Remove(TValue item)
		{
			lock(_sync)
			{
				// Removal goes by the item's key, so a different object that reports the same key
				// removes the stored one; a null item or null key returns false instead of
				// throwing.
				return item!=null && item.ImmutableKey!=null && _dictionary.Remove(item.ImmutableKey);
			}
		}

		public int Count
		{
			get
			{
				lock(_sync)
				{
					return _dictionary.Count;
				}
			}
		}

		public bool IsReadOnly
		{
			get
			{
				return false;
			}
		}

		public TValue this[TKey key]
		{
			get
			{
				lock(_sync)
				{
					return _dictionary[key];
				}
			}
		}

		public void AddOrReplace(TValue item)
		{
			if (item==null)
			{
				throw new ArgumentNullException("item");
			}
			if (item.ImmutableKey==null)
			{
				throw new ArgumentException("The key of 'item' is null","item");
			}
			lock(_sync)
			{
				// Unlike Add, the indexer assignment overwrites any value already stored under the
				// same key.
				_dictionary[item.ImmutableKey]=item;
			}
		}

		// ReSharper disable once AssignNullToNotNullAttribute
		public bool TryAdd(TValue item)
		{
			lock(_sync)
			{
				// A null item, a null key and an existing key all give false. The check and the
				// insert share one lock, so no other thread can add the key in between.
				if (item==null || item.ImmutableKey==null || _dictionary.ContainsKey(item.ImmutableKey))
				{
					return false;
				}
				_dictionary.Add(item.ImmutableKey,item);
				return true;
			}
		}

		// ReSharper disable once AssignNullToNotNullAttribute
		public bool ContainsKey(TKey key)
		{
			lock(_sync)
			{
				// A null key returns false here instead of reaching the dictionary, which would
				// throw.
				return key!=null && _dictionary.ContainsKey(key);
			}
		}

		public bool KeyExists(Predicate<TKey> predicate)
		{
			if (predicate==null)
			{
				throw new ArgumentNullException("predicate");
			}
			lock(_sync)
			{
				// The predicate runs with the lock held and is called for each key until the first
				// true; an empty collection returns false.
				foreach (var key in _dictionary.Keys)
				{
					if (predicate(key))
					{
						return true;
					}
				}
				return false;
			}
		}

		public TValue GetValue(TKey key)
		{
			lock(_sync)
			{
				// Unlike GetValueOrDefault, a missing key throws KeyNotFoundException from the
				// dictionary.
				return _dictionary[key];
			}
		}

		public TValue GetValueOrDefault(TKey key)
		{
			// ReSharper disable once AssignNullToNotNullAttribute
			lock(_sync)
			{
				TValue result;
				// For example, with DefaultItem set to d, both a missing key and a null key return
				// d.
				return key!=null && _dictionary.TryGetValue(key,out result) ? result : DefaultItem;
			}
		}

		public TValue GetValueOrDefault(TKey key,TValue defaultItem)
		{
			// ReSharper disable once AssignNullToNotNullAttribute
			lock(_sync)
			{
				TValue result;
				return key!=null && _dictionary.TryGetValue(key,out result) ? result : defaultItem;
			}
		}

		public bool TryGetValue(TKey key,out TValue item)
		{
			// ReSharper disable once AssignNullToNotNullAttribute
			if (key!=null)
			{
				lock(_sync)
				{
					if (_dictionary.TryGetValue(key,out item))
					{
						return true;
					}
				}
			}
			item=DefaultItem;
			return false;
		}

		public bool TryGetValue(TKey key,out TValue item,TValue defaultItem)
		{
			// ReSharper disable once AssignNullToNotNullAttribute
			if (key!=null)
			{
				lock(_sync)
				{
					if (_dictionary.TryGetValue(key,out item))
					{
						return true;
					}
				}
			}
			item=defaultItem;
			return false;
		}

		// ReSharper disable once UnusedAutoPropertyAccessor.Global
		public TValue DefaultItem { get; set; }
		public IEqualityComparer<TKey> Comparer
		{
			// Read without the lock, because a Dictionary's comparer is fixed when the dictionary
			// is constructed.
			get { return _dictionary.Comparer; }
		}

		public IValueWithKeyDictionary<TKey,TValue> AsReadOnly()
		{
			lock (_sync)
			{
				// DefaultItem is captured at this moment, so changing it later does not affect the
				// returned wrapper.
				return new ReadOnlyWrapper(_dictionary,DefaultItem);
			}
		}

		/// <summary>
		/// Answers lookups the same way as the outer class but takes no lock, since every mutator
		/// throws and its private copy never changes.
		/// </summary>
		private sealed class ReadOnlyWrapper: IValueWithKeyDictionary<TKey,TValue>
		{
			private readonly Dictionary<TKey,TValue> _dictionary;
			private readonly TValue _defaultItem;

			internal ReadOnlyWrapper(Dictionary<TKey,TValue> dictionary,TValue defaultItem)
			{
				// The copy keeps the source's comparer, so the snapshot finds the same keys.
				_dictionary=new Dictionary<TKey,TValue>(dictionary,dictionary.Comparer);
				_defaultItem=defaultItem;
			}

			public IEnumerator<TValue> GetEnumerator()
			{
				return _dictionary.Values.GetEnumerator();
			}

			IEnumerator IEnumerable.GetEnumerator()
			{
				return GetEnumerator();
			}

			public void Add(TValue item)
			{
				// Every mutator in the wrapper throws, which matches IsReadOnly returning true.
				throw new InvalidOperationException();
			}

			public void Clear()
			{
				throw new InvalidOperationException();
			}

			public bool Contains(TValue item)
			{
				return _dictionary.ContainsValue(item);
			}

			public void CopyTo(TValue[] array,int arrayIndex)
			{
				_dictionary.Values.CopyTo(array,arrayIndex);
			}

			public bool Remove(TValue item)
			{
				throw new InvalidOperationException();
			}

			public int Count
			{
				get
				{
					return _dictionary.Count;
				}
			}

			public bool IsReadOnly
			{
				get
				{
					return true;
				}
			}

			public TValue this[TKey key]
			{
				get
				{
					return _dictionary[key];
				}
			}

			public void AddOrReplace(TValue item)
			{
				throw new InvalidOperationException();
			}

			public bool TryAdd(TValue item)
			{
				throw new InvalidOperationException();
			}

			// ReSharper disable once AssignNullToNotNullAttribute
			public bool ContainsKey(TKey key)
			{
				return key!=null && _dictionary.ContainsKey(key);
			}

			public bool KeyExists(Predicate<TKey> predicate)
			{
				if (predicate==null)
				{
					throw new ArgumentNullException("predicate");
				}
				foreach (var key in _dictionary.Keys)
				{
					if (predicate(key))
					{
						return true;
					}
				}
				return false;
			}

			public TValue GetValue(TKey key)
			{
				return _dictionary[key];
			}

			public TValue GetValueOrDefault(TKey key)
			{
				// Gives the same result as the outer method, with the condition written in
				// inverted form.
				TValue result;
				// ReSharper disable once AssignNullToNotNullAttribute
				return key==null || !_dictionary.TryGetValue(key,out result) ? _defaultItem : result;
			}

			public TValue GetValueOrDefault(TKey key,TValue defaultItem)
			{
				TValue result;
				// ReSharper disable once AssignNullToNotNullAttribute
				return key==null || !_dictionary.TryGetValue(key,out result) ? defaultItem : result;
			}

			public bool TryGetValue(TKey key,out TValue item)
			{
				// ReSharper disable once AssignNullToNotNullAttribute
				if (key!=null && _dictionary.TryGetValue(key,out item))
				{
					return true;
				}
				// On a miss the wrapper falls back to the DefaultItem captured at snapshot time,
				// not the outer collection's current value.
				item=_defaultItem;
				return false;
			}

			public bool TryGetValue(TKey key,out TValue item,TValue defaultItem)
			{
				// ReSharper disable once AssignNullToNotNullAttribute
				if (key!=null && _dictionary.TryGetValue(key,out item))
				{
					return true;
				}
				item=defaultItem;
				return false;
			}
		}
	}
}
