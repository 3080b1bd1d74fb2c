/*
 * Base class for objects whose key is fixed at construction and exposed through IImmutableKey.
 */
using ZALVITRO.TSCollections.Generic;

namespace ZALVITRO.TSCollections.Generic
{
	public abstract class KeyedObject<TKey>: IImmutableKey<TKey>
	{
		public readonly TKey Key;

		protected KeyedObject(TKey key)
		{
			Key = key;
		}

		TKey IImmutableKey<TKey>.ImmutableKey
		{
			get { return Key; }
		}
	}
}
