/*
 * Adapts a Comparison delegate into an IEqualityComparer, treating a zero result as equal.
 */
using System;
using System.Collections.Generic;

namespace Aldario.Common.CollectionExtensions
{
    public class ComparisonEqualityComparer<T> : IEqualityComparer<T>
    {
        private readonly Comparison<T> _comparison;

        public ComparisonEqualityComparer(Comparison<T> comparison)
        {
            _comparison = comparison;
        }
        public bool Equals(T x, T y)
        {
            return _comparison(x, y) == 0;
        }

        public int GetHashCode(T obj)
        {
            // The hash is constant, so hash-based lookups compare every pair through Equals.
            return 0;
        }
    }
}
