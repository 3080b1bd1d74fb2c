/*
 * Adapts a Comparison delegate to IComparer so it can go wherever a comparer is taken; the
 * delegate is checked for null once and then called unchanged for each comparison.
 */
using System;
using System.Collections.Generic;

namespace ZALVITRO.Utilities
{
    /// <summary>
    /// An IComparer that calls a Comparison delegate.
    /// </summary>
    public sealed class ComparisonComparer<T> : IComparer<T>
    {
        private readonly Comparison<T> _comparison;

        public ComparisonComparer([NotNull] Comparison<T> comparison)
        {
            if (comparison == null)
                throw new ArgumentNullException("comparison");
            _comparison = comparison;
        }

        public int Compare(T x, T y)
        {
            return _comparison(x, y);
        }
    }
}
