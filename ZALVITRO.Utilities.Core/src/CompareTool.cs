using System;
using System.Collections.Generic;

namespace ZALVITRO.Utilities
{
    public static class CompareTool
    {
        /// <summary>
        /// Starts a comparison of two values, e.g. CompareTool.CompareWith(x, y).ByT(r => r.Name).
        /// </summary>
        [PublicAPI, Pure]
        public static Comparand<T> CompareWith<T>([CanBeNull] T x, [CanBeNull] T y) where T : class
        {
            return new Comparand<T>(x, y);
        }

        public struct Comparand<T> where T : class
        {
            private readonly T _x, _y;

            internal Comparand(T x, T y)
            {
                _x = x;
                _y = y;
            }

            /// <summary>
            /// Compares the keys of the two values; null sorts before any value.
            /// </summary>
            [PublicAPI, Pure]
            public int ByT<TKey>([NotNull] Func<T, TKey> getKey, IComparer<TKey> comparer = null)
            {
                if (ReferenceEquals(_x, _y))
                    return 0;
                if (_x == null)
                    return -1;
                if (_y == null)
                    return 1;
                return (comparer ?? Comparer<TKey>.Default).Compare(getKey(_x), getKey(_y));
            }
        }
    }
}
