using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Aldario.Common.CollectionExtensions
{
    public static class Extensions_IEnumerable
    {
        /// <summary>
        /// Invokes the given action for every item in an IEnumerable.
        /// </summary>
        /// <typeparam name="T">The item of the IEnumerable.</typeparam>
        /// <param name="enumerable">The IEnumerable to enumerate.</param>
        /// <param name="action">The action to invoke per item in the IEnumerable.</param>
        public static void ForEach<T>(this IEnumerable<T> enumerable, Action<T> action)
        {
            foreach (var item in enumerable)
            {
                // Items are passed in enumeration order; an exception from action stops the loop.
                action.Invoke(item);
            }
        }

        /// <summary>
        ///     Takes the given enumerable, and adds <paramref name="additionalItem"></paramref> to the end of it.
        /// </summary>
        public static IEnumerable<T> ConcatSingle<T>(this IEnumerable<T> enumerable, T additionalItem)
        {
            // Deferred: the source is not read until the result is enumerated, and the extra item
            // always comes last, even for an empty source.
            foreach (var item in enumerable)
                yield return item;
            yield return additionalItem;
        }

        /// <summary>
        ///     Returns whether the given sequence contains the given item at least n times.
        /// </summary>
        public static bool ContainsAtLeastNTimes<T>(this IEnumerable<T> enumerable, T value, int numberOfTimes)
            => enumerable.ContainsAtLeastNTimes(value, numberOfTimes, null);

        /// <summary>
        ///     Returns whether the given sequence contains the given item at least n times.
        /// </summary>
        public static bool ContainsAtLeastNTimes<T>(this IEnumerable<T> enumerable, T value, int numberOfTimes, IEqualityComparer<T> comparer)
        {
            // A null value is rejected even when a comparer that could handle null is supplied,
            // because the loop below calls value.Equals when comparer is null.
            if(value == null)
            {
                throw new ArgumentNullException(nameof(value));
            }

            // Negative counts are treated as never satisfied rather than as an error.
            if (numberOfTimes < 0)
            {
                return false;
            }
            else if(numberOfTimes == 0)
            {
                // Zero occurrences are always satisfied, so the sequence is not enumerated at all.
                return true;
            }
            else if(numberOfTimes == 1)
            {
                // One occurrence uses Contains, which may use a faster lookup on collections.
                return comparer == null
                    ? enumerable.Contains(value)
                    : enumerable.Contains(value, comparer);
            }

            var counter = 0;
            foreach (var item in enumerable)
            {
                // Without a comparer this uses value.Equals, so the value's own equality decides
                // matches.
                var isEqual = comparer == null ? value.Equals(item) : comparer.Equals(value, item);
                counter += isEqual ? 1 : 0;
                // Returns as soon as the count is reached, so the rest of the sequence is not
                // read; for value 3 and numberOfTimes 2 over 3,1,3,3 it stops at the third item.
                if(counter >= numberOfTimes)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        ///     Returns the minimum value in a <see cref="System.Collections.Generic.IEnumerable{Decimal}"/> or Null if the result is empty.
        /// </summary>
        /// <param name="source">The source <see cref="System.Collections.Generic.IEnumerable{Decimal}"/> to check.</param>
        /// <returns>
        ///     Returns the minimum decimal value in the given IEnumerable. If the given IEnumerable is empty, Null is returned.
        /// </returns>
        public static decimal? MinOrNull(this IEnumerable<decimal> source)
        {
            if (source == null)
            {
                throw new ArgumentNullException("source");
            }

            // Min over nullable values ignores nulls and returns null for an empty sequence
            // instead of throwing like the non-nullable Min.
            return source.Cast<decimal?>().Min();
        }

        /// <summary>
        ///     Returns the minimum value in a <see cref="System.Collections.Generic.IEnumerable{Double}"/> or Null if the result is empty.
        /// </summary>
        /// <param name="source">The source <see cref="System.Collections.Generic.IEnumerable{Double}"/> to check.</param>
        /// <returns>
        ///     Returns the minimum double value in the given IEnumerable. If the given IEnumerable is empty, Null is returned.
        /// </returns>
        public static double? MinOrNull(this IEnumerable<double> source)
        {
            if (source == null)
            {
                throw new ArgumentNullException("source");
            }

            // A NaN in the source makes the result NaN, following the nullable double Min.
            return source.Cast<double?>().Min();
        }

        /// <summary>
        ///     Returns the minimum value in a sequence of values or Null if the result is empty.
        /// </summary>
        /// <param name="source">The source <see cref="System.Collections.Generic.IEnumerable{Single}"/> to check.</param>
        /// <returns>
        ///     Returns the minimum Single value in the given IEnumerable. If the given IEnumerable is empty, Null is returned.
        /// </returns>
        public static float? MinOrNull(this IEnumerable<float> source)
        {
            if (source == null)
            {
                throw new ArgumentNullException("source");
            }

            return source.Cast<float?>().Min();
        }

        /// <summary>
        ///     Returns the minimum value in a <see cref="System.Collections.Generic.IEnumerable{Int32}"/> or Null if the result is empty.
        /// </summary>
        /// <param name="source">The source <see cref="System.Collections.Generic.IEnumerable{Int32}"/> to check.</param>
        /// <returns>
        ///     Returns the minimum Int32 value in the given IEnumerable. If the given IEnumerable is empty, Null is returned.
        /// </returns>
        public static int? MinOrNull(this IEnumerable<int> source)
        {
            if (source == null)
            {
                throw new ArgumentNullException("source");
            }

            return source.Cast<int?>().Min();
        }

        /// <summary>
        ///     Returns the minimum value in a <see cref="System.Collections.Generic.IEnumerable{Int64}"/> or Null if the result is empty.
        /// </summary>
        /// <param name="source">The source <see cref="System.Collections.Generic.IEnumerable{Int64}"/> to check.</param>
        /// <returns>
        ///     Returns the minimum Int64 value in the given IEnumerable. If the given IEnumerable is empty, Null is returned.
        /// </returns>
        public static long? MinOrNull(this IEnumerable<long> source)
        {
            if (source == null)
            {
                throw new ArgumentNullException("source");
            }

            return source.Cast<long?>().Min();
        }

        /// <summary>
        ///     Returns the minimum value in a <see cref="System.Collections.Generic.IEnumerable{TSource}"/> or the default value if the result is empty.
        /// </summary>
        /// <param name="source">The source <see cref="System.Collections.Generic.IEnumerable{TSource}"/> to check.</param>
        /// <returns>
        ///     Returns the minimum value in the given IEnumerable. If the given IEnumerable is empty, the default value of <typeparamref name="TSource"/> is returned.
        /// </returns>
        public static TSource MinOrDefault<TSource>(this IEnumerable<TSource> source)
        {
            if (source == null)
            {
                throw new ArgumentNullException("source");
            }

            // default(TSource) is zero for numbers, so an empty sequence of ints returns 0, which
            // cannot be told apart from a real minimum of 0.
            return MinOrDefault(source, default(TSource));
        }

        /// <summary>
        ///     Returns the minimum value in a <see cref="System.Collections.Generic.IEnumerable{TSource}"/> or a defaultValue if the result is empty.
        /// </summary>
        /// <param name="source">The source <see cref="System.Collections.Generic.IEnumerable{TSource}"/> to check.</param>
        /// <returns>
        ///     Returns the minimum value in the given IEnumerable. If the given IEnumerable is empty, <paramref name="defaultValue"/> is returned.
        /// </returns>
        public static TSource MinOrDefault<TSource>(this IEnumerable<TSource> source, TSource defaultValue)
        {
            if (source == null)
            {
                throw new ArgumentNullException("source");
            }

            // Any and Min each enumerate the source, so a lazy sequence is run twice and must give
            // the same items both times.
            if (!source.Any())
            {
                return defaultValue;
            }

            // Non-empty reference-type sequences need comparable elements; Min skips null
            // references.
            return source.Min();
        }

        /// <summary>
        ///     Returns the maximum value in a <see cref="System.Collections.Generic.IEnumerable{Decimal}"/> or Null if the result is empty.
        /// </summary>
        /// <param name="source">The source <see cref="System.Collections.Generic.IEnumerable{Decimal}"/> to check.</param>
        /// <returns>
        ///     Returns the maximum Decimal value in the given IEnumerable. If the given IEnumerable is empty, Null is returned.
        /// </returns>
        public static decimal? MaxOrNull(this IEnumerable<decimal> source)
        {
            if (source == null)
            {
                throw new ArgumentNullException("source");
            }

            // Max over nullable values returns null for an empty source instead of throwing.
            return source.Cast<decimal?>().Max();
        }

        /// <summary>
        ///     Returns the maximum value in a <see cref="System.Collections.Generic.IEnumerable{Double}"/> or Null if the result is empty.
        /// </summary>
        /// <param name="source">The source <see cref="System.Collections.Generic.IEnumerable{Double}"/> to check.</param>
        /// <returns>
        ///     Returns the maximum Double value in the given IEnumerable. If the given IEnumerable is empty, Null is returned.
        /// </returns>
        public static double? MaxOrNull(this IEnumerable<double> source)
        {
            if (source == null)
            {
                throw new ArgumentNullException("source");
            }

            return source.Cast<double?>().Max();
        }

        /// <summary>
        ///     Returns the maximum value in a <see cref="System.Collections.Generic.IEnumerable{Single}"/> or Null if the result is empty.
        /// </summary>
        /// <param name="source">The source <see cref="System.Collections.Generic.IEnumerable{Single}"/> to check.</param>
        /// <returns>
        ///     Returns the maximum Single value in the given IEnumerable. If the given IEnumerable is empty, Null is returned.
        /// </returns>
        public static float? MaxOrNull(this IEnumerable<float> source)
        {
            if (source == null)
            {
                throw new ArgumentNullException("source");
            }

            return source.Cast<float?>().Max();
        }

        /// <summary>
        ///     Returns the maximum value in a <see cref="System.Collections.Generic.IEnumerable{Int32}"/> or Null if the result is empty.
        /// </summary>
        /// <param name="source">The source <see cref="System.Collections.Generic.IEnumerable{Int32}"/> to check.</param>
        /// <returns>
        ///     Returns the maximum Int32 value in the given IEnumerable. If the given IEnumerable is empty, Null is returned.
        /// </returns>
        public static int? MaxOrNull(this IEnumerable<int> source)
        {
            if (source == null)
            {
                throw new ArgumentNullException("source");
            }

            return source.Cast<int?>().Max();
        }

        /// <summary>
        ///     Returns the maximum value in a <see cref="System.Collections.Generic.IEnumerable{Int64}"/> or Null if the result is empty.
        /// </summary>
        /// <param name="source">The source <see cref="System.Collections.Generic.IEnumerable{Int64}"/> to check.</param>
        /// <returns>
        ///     Returns the maximum Int64 value in the given IEnumerable. If the given IEnumerable is empty, Null is returned.
        /// </returns>
        public static long? MaxOrNull(this IEnumerable<long> source)
        {
            if (source == null)
            {
                throw new ArgumentNullException("source");
            }

            return source.Cast<long?>().Max();
        }

        /// <summary>
        ///     Returns the maximum value in a <see cref="System.Collections.Generic.IEnumerable{TSource}"/> or default value if the result is empty.
        /// </summary>
        /// <param name="source">The source <see cref="System.Collections.Generic.IEnumerable{TSource}"/> to check.</param>
        /// <returns>
        ///     Returns the maximum value in the given IEnumerable. If the given IEnumerable is empty, the default value of <typeparamref name="TSource"/> is returned.
        /// </returns>
        public static TSource MaxOrDefault<TSource>(this IEnumerable<TSource> source)
        {
            if (source == null)
            {
                throw new ArgumentNullException("source");
            }

            // For numeric types an empty source returns 0, the same as a maximum of 0.
            return MaxOrDefault(source, default(TSource));
        }

        /// <summary>
        ///     Returns the maximum value in a <see cref="System.Collections.Generic.IEnumerable{TSource}"/> or a defaultValue if the result is empty.
        /// </summary>
        /// <param name="source">The source <see cref="System.Collections.Generic.IEnumerable{TSource}"/> to check.</param>
        /// <returns>
        ///     Returns the maximum value in the given IEnumerable. If the given IEnumerable is empty, <paramref name="defaultValue"/> is returned.
        /// </returns>
        public static TSource MaxOrDefault<TSource>(this IEnumerable<TSource> source, TSource defaultValue)
        {
            if (source == null)
            {
                throw new ArgumentNullException("source");
            }
            else if (!source.Any())
            {
                return defaultValue;
            }

            return source.Max();
        }

        public static IEnumerable<T> Distinct<T>(this IEnumerable<T> source, Comparison<T> comparison)
        {
            // The hash in this comparer is constant, so Distinct compares each item with every
            // kept item; cost grows with the square of the count. The first item of each equal
            // group is kept.
            var comparer = new ComparisonEqualityComparer<T>(comparison);
            return source.Distinct(comparer);
        }


        public static bool HasMoreThanOneItem(this IEnumerable source)
        {
            // ICollection reports Count directly, avoiding enumeration.
            if (source is ICollection col)
            {
                return col.HasMoreThanOneItem();
            }

            // At most two MoveNext calls, so infinite sequences are safe to test here.
            IEnumerator enumerator = source.GetEnumerator();

            // Disposing releases what the enumerator holds, such as an open file.
            using (enumerator as IDisposable)
            {
                // Short-circuit: a second MoveNext runs only when a first item exists.
                return enumerator.MoveNext() && enumerator.MoveNext();
            }
        }
    }
}
