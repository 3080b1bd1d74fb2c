/*
 * Tests the thread-safe collections and the keyed singleton manager from the outside. Item is the
 * smallest KeyedObject subclass: it only hands its key to the base constructor.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Xunit;
using ZALVITRO.TSCollections.Generic;

namespace ZALVITRO.Tests
{
    public class CollectionsTests
    {
        private sealed class Item : KeyedObject<string>
        {
            public Item(string key) : base(key) { }
        }

        [Fact]
        public void SimpleListTakesItemsFromManyThreadsAndExtractsInOrder()
        {
            var list = new SimpleList<int>();
            // Parallel.For passes each index from 0 to 999 to Add from many threads, and a count
            // of 1000 shows that none was lost.
            Parallel.For(0, 1000, list.Add);
            Assert.Equal(1000, list.Count);
            Assert.Equal(Enumerable.Range(0, 1000), list.ExtractAll().OrderBy(i => i));
            Assert.Equal(0, list.Count);

            list.AddRange(new[] { 1, 2, 3 });
            Assert.Equal(new[] { 1, 2 }, list.ExtractUpTo(2));
            Assert.Equal(new[] { 3 }, list.ExtractUpTo(10));
            // ExtractFirst on an empty list returns default(int), 0, instead of throwing.
            Assert.Equal(0, list.ExtractFirst());
        }

        [Fact]
        public void ValueWithKeyCollectionRejectsDuplicateKeysAndItsSnapshotKeepsTheComparer()
        {
            // With a case-insensitive comparer, "A" and "a" are the same key: TryAdd reports
            // false, while Add throws.
            var collection = new ValueWithKeyCollection<string, Item>(StringComparer.OrdinalIgnoreCase);
            Assert.True(collection.TryAdd(new Item("A")));
            Assert.False(collection.TryAdd(new Item("a")));
            Assert.Throws<ArgumentException>(() => collection.Add(new Item("a")));

            var snapshot = collection.AsReadOnly();
            Assert.True(snapshot.ContainsKey("a"));
            Assert.Throws<InvalidOperationException>(() => snapshot.Add(new Item("B")));
        }

        [Fact]
        public void SingletonManagerKeepsOneObjectPerKeyAndRefusesAWrongKey()
        {
            // The manager's state is static per generic type and is shared by all tests, so random
            // keys keep them apart. ValidateConstructedObjectKey stays set for later calls.
            var key = Guid.NewGuid().ToString();
            var first = KeyedObjectSingletonManager<Item, string>.Get(key, k => new Item(k));
            Assert.Same(first, KeyedObjectSingletonManager<Item, string>.Get(key, k => new Item(k)));

            KeyedObjectSingletonManager<Item, string>.ValidateConstructedObjectKey = true;
            var other = Guid.NewGuid().ToString();
            Assert.ThrowsAny<Exception>(() => KeyedObjectSingletonManager<Item, string>.Get(other, k => new Item("x")));
            // The rejected object is not stored, so the same key can still be created with a
            // matching factory.
            Assert.Equal(other, KeyedObjectSingletonManager<Item, string>.Get(other, k => new Item(k)).Key);
        }
    }
}
