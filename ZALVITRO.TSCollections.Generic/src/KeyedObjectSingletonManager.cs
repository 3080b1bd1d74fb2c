/*
 * Caches one instance per key and builds it on first request through a caller-supplied delegate.
 * All state is static, so each closed generic T and TKey pair gets its own lock and dictionary.
 * Lookup, construction and storing all happen together under that lock.
 */
using System;
using System.Collections.Generic;
using JetBrains.ReSharper.Annotations;

namespace ZALVITRO.TSCollections.Generic
{
	public class KeyedObjectSingletonManager<T,TKey> where T: KeyedObject<TKey>
	{
		/// <summary>
		/// One object serves as both the lock and the holder of the key-validation flag, which is
		/// false until set.
		/// </summary>
		private static readonly SyncObj Sync;
		private static readonly Dictionary<TKey, T> Objects;

		static KeyedObjectSingletonManager()
		{
			Sync = new SyncObj();
			Objects = new Dictionary<TKey, T>();
		}

		public static bool ValidateConstructedObjectKey
		{
			get
			{
				lock(Sync)
				{
					return Sync.ValidateKey;
				}
			}
			set
			{
				lock(Sync)
				{
					Sync.ValidateKey = value;
				}
			}
		}

		[NotNull]
		public static T Get([NotNull] TKey key,[NotNull] Constructor<T,TKey> constructor)
		{
			if (constructor == null)
			{
				throw new ArgumentNullException("constructor");
			}
			lock (Sync)
			{
				T value;
				if (!Objects.TryGetValue(key,out value))
				{
					// The delegate runs while the lock is held; if it throws or fails the check
					// below, nothing is stored, so a later Get tries again.
					value = constructor(key);
					if (value == null || (Sync.ValidateKey && Differs(key,value.Key)))
					{
						throw new Exception("constructor has not provided an object with the passed key");
					}
					Objects[key] = value;
				}
				return value;
			}
		}

		/// <summary>
		/// A null second key counts as different; otherwise IEquatable&lt;TKey&gt;.Equals is used
		/// in preference to object.Equals.
		/// </summary>
		private static bool Differs(TKey key1, TKey key2)
		{
			if (ReferenceEquals(key2, null))
			{
				return true;
			}
			var equatable = key1 as IEquatable<TKey>;
			if (equatable != null)
			{
				return !equatable.Equals(key2);
			}
			return !key1.Equals(key2);
		}

		private class SyncObj
		{
			public bool ValidateKey;
		}
	}
}
