using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.Serialization.Formatters.Binary;

namespace Torvivia.WindowsClient
{
    /// <summary>
    /// Keeps fetched streams (preview and layer images) in memory by key, up to a total size; the
    /// streams used least recently are dropped first. Streams larger than maxStreamSize are handed
    /// out but not kept. The cache is saved to and loaded from a file between sessions, so the
    /// keys must be serializable.
    /// </summary>
    public sealed class StreamCache<TKey> where TKey : IEquatable<TKey>
    {
        private readonly long _maxSize;
        private readonly long _maxStreamSize;
        private readonly object _sync = new object();
        /// <summary>
        /// Most recently used first.
        /// </summary>
        private readonly LinkedList<KeyValuePair<TKey, byte[]>> _entries = new LinkedList<KeyValuePair<TKey, byte[]>>();
        private long _size;

        public StreamCache(long maxSize, long maxStreamSize)
        {
            _maxSize = maxSize;
            _maxStreamSize = maxStreamSize;
        }

        public bool HasStream(TKey key)
        {
            lock (_sync)
                return Find(key) != null;
        }

        /// <summary>
        /// Returns a read-only copy of the cached stream, or fetches it (outside the lock) and keeps
        /// it. Returns null when fetch returns null.
        /// </summary>
        public Stream GetStream(TKey key, Func<TKey, Stream> fetch)
        {
            lock (_sync)
            {
                var node = Find(key);
                if (node != null)
                {
                    _entries.Remove(node);
                    _entries.AddFirst(node);
                    return new MemoryStream(node.Value.Value, false);
                }
            }

            byte[] data;
            using (var stream = fetch(key))
            {
                if (stream == null)
                    return null;
                using (var memoryStream = new MemoryStream())
                {
                    stream.CopyTo(memoryStream);
                    data = memoryStream.ToArray();
                }
            }

            lock (_sync)
            {
                if (data.Length <= _maxStreamSize && Find(key) == null)
                    Add(new KeyValuePair<TKey, byte[]>(key, data));
            }
            return new MemoryStream(data, false);
        }

        public void RemoveAll(Predicate<TKey> match)
        {
            lock (_sync)
            {
                foreach (var node in Nodes().Where(n => match(n.Value.Key)).ToArray())
                {
                    _entries.Remove(node);
                    _size -= node.Value.Value.Length;
                }
            }
        }

        public void Save(string path)
        {
            lock (_sync)
                using (var file = File.Create(path))
                    new BinaryFormatter().Serialize(file, _entries.ToArray());
        }

        /// <summary>
        /// Adds the streams saved in the file, keeping their order of use; keys already cached keep
        /// their stream, and a missing file loads nothing.
        /// </summary>
        public void Load(string path)
        {
            if (!File.Exists(path))
                return;
            KeyValuePair<TKey, byte[]>[] entries;
            using (var file = File.OpenRead(path))
                entries = (KeyValuePair<TKey, byte[]>[])new BinaryFormatter().Deserialize(file);
            lock (_sync)
            {
                foreach (var entry in Enumerable.Reverse(entries))
                {
                    if (Find(entry.Key) == null)
                        Add(entry);
                }
            }
        }

        private void Add(KeyValuePair<TKey, byte[]> entry)
        {
            _entries.AddFirst(entry);
            _size += entry.Value.Length;
            while (_size > _maxSize && _entries.Last != null)
            {
                _size -= _entries.Last.Value.Value.Length;
                _entries.RemoveLast();
            }
        }

        private LinkedListNode<KeyValuePair<TKey, byte[]>> Find(TKey key)
        {
            return Nodes().FirstOrDefault(n => n.Value.Key.Equals(key));
        }

        private IEnumerable<LinkedListNode<KeyValuePair<TKey, byte[]>>> Nodes()
        {
            for (var node = _entries.First; node != null; node = node.Next)
                yield return node;
        }
    }
}
