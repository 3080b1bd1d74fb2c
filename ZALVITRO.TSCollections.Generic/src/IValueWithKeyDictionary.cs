/*
 * Declares a collection of values that each carry their own key through IImmutableKey, so items
 * are added whole and looked up by that key. Constructor describes a factory that builds a value
 * from a key, and IValueWithKeyDictionary extends ICollection with key-based lookup, add and
 * replace members.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace ZALVITRO.TSCollections.Generic
{
    public delegate T Constructor<out T, in TKey>(TKey key);

    public interface IImmutableKey<out T>
    {
        T ImmutableKey { get; }
    }

    public interface IValueWithKeyDictionary<TKey, TValue>
        : ICollection<TValue>
        where TValue : IImmutableKey<TKey>
    {
        TValue this[TKey key] { get; }

        void AddOrReplace(TValue item);
        Boolean TryAdd(TValue item);

        Boolean ContainsKey(TKey key);
        Boolean KeyExists(Predicate<TKey> predicate);

        TValue GetValue(TKey key);

        TValue GetValueOrDefault(TKey key);

        TValue GetValueOrDefault(TKey key, TValue defaultItem);

        Boolean TryGetValue(TKey key, out TValue item);
        Boolean TryGetValue(TKey key, out TValue item, TValue defaultItem);
    }
}
