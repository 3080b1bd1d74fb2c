/*
 * Pools instances of the hash algorithm type T so that ComputeHash calls reuse algorithm objects
 * instead of creating one per call. Each pooled instance is marked busy while it hashes. A call
 * either takes a free instance under the shared lock or adds a new one, and it releases the
 * instance in finally. Clear disposes and removes pooled instances, waiting for busy ones to be
 * released.
 */
using System.Collections.Generic;
using System.Security.Cryptography;
using System.Threading;
using JetBrains.ReSharper.Annotations;

namespace ZALVITRO.Utilities
{
    public sealed class HashComputer<T> where T : HashAlgorithm, new()
    {
        /// <summary>
        /// False means in use, so a newly created instance starts busy, which is the state
        /// ComputeHash needs for the instance it has just added.
        /// </summary>
        bool _free;
        readonly HashAlgorithm _hashAlgorithm = new T();

        static readonly T[] Sync = new T[0];
        static readonly List<HashComputer<T>> HashComputers = new List<HashComputer<T>>();

        private HashComputer()
        {
        }

        /// <summary>
        /// Alternates between null and non-null on every call, so the pool is searched from the
        /// front and from the back in turn.
        /// </summary>
        static T[] _findLast;

        [PublicAPI, ContractAnnotation("null=>null; notnull=>notnull")]
        public static byte[] ComputeHash(System.IO.Stream stream)
        {
            if (stream == null)
                return null;

            HashComputer<T> hashComputer = null;
            try
            {
                lock (Sync)
                {
                    if (_findLast == null)
                    {
                        hashComputer = HashComputers.Find(c => c._free);
                        _findLast = Empty<T>.Array;
                    }
                    else
                    {
                        hashComputer = HashComputers.FindLast(c => c._free);
                        _findLast = null;
                    }

                    if (hashComputer != null)
                        hashComputer._free = false;
                    else
                        HashComputers.Add(hashComputer = new HashComputer<T>());
                }

                return hashComputer._hashAlgorithm.ComputeHash(stream);
            }
            finally
            {
                if (hashComputer != null)
                    hashComputer._free = true;
            }
        }

        [PublicAPI]
        public static void Clear()
        {
            lock (Sync)
            {
                var c = HashComputers.Count;
                if (c > 0)
                {
                    // The lock is held throughout, so no ComputeHash call can take an instance.
                    // Busy instances can still finish and free themselves, and the loop polls
                    // every 10 ms until the pool is empty.
                    for (;;)
                    {
                        var index = c;
                        while (--index >= 0)
                        {
                            var hashComputer = HashComputers[index];
                            if (!hashComputer._free)
                                continue;

                            try
                            {
                                hashComputer._hashAlgorithm.Dispose();
                            }
                            finally
                            {
                                HashComputers.RemoveAt(index);
                            }

                            c--;
                        }

                        if (c <= 0)
                            break;

                        Thread.Sleep(10);
                    }
                }
            }
        }
    }
}
