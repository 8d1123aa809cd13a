/*
 * Checks the sequence helpers. It covers de-duplicating by a comparison, running an action per
 * item, appending one item lazily, and counting how often an item occurs, with or without a
 * comparer. It also checks the min and max helpers, which give null or a chosen fallback for empty
 * sources. Null sources must throw ArgumentNullException.
 */
using Xunit;

namespace Aldario.Common.CollectionExtensions.Tests
{
    public class EnumerableTests
    {
        [Fact]
        public void DistinctByComparisonKeepsFirstOfEachGroupInOrder()
        {
            var items = new[] { "b", "A", "a", "B", "c" };

            // "b" and "B" compare equal, as do "A" and "a". The first of each group in source
            // order is kept, so the result is b, A, c and is not sorted.
            Assert.Equal(new[] { "b", "A", "c" }, items.Distinct(StringComparer.OrdinalIgnoreCase.Compare));
        }

        [Fact]
        public void ForEachRunsActionInOrder()
        {
            var seen = new List<int>();

            Enumerable.Range(1, 3).ForEach(seen.Add);

            Assert.Equal(new[] { 1, 2, 3 }, seen);
        }

        [Fact]
        public void ConcatSingleIsDeferredAndPutsItemLast()
        {
            var source = new List<int> { 1 };
            // The result is created before 2 is added, yet it contains 2, because the source is
            // only read on enumeration and 9 comes after every source item.
            var result = source.ConcatSingle(9);
            source.Add(2);

            Assert.Equal(new[] { 1, 2, 9 }, result);
            Assert.Equal(new[] { 9 }, Enumerable.Empty<int>().ConcatSingle(9));
        }

        [Fact]
        public void ContainsAtLeastNTimesCountsOccurrences()
        {
            var items = new[] { 3, 1, 3, 3 };

            // 3 occurs three times, so asking for 3 occurrences gives true and asking for 4 gives
            // false.
            Assert.True(items.ContainsAtLeastNTimes(3, 3));
            Assert.False(items.ContainsAtLeastNTimes(3, 4));
        }

        [Fact]
        public void ContainsAtLeastNTimesEdgeCounts()
        {
            var items = new[] { "a" };

            // A null item throws even when a comparer is given.
            Assert.Throws<ArgumentNullException>(() => items.ContainsAtLeastNTimes(null, 1, StringComparer.Ordinal));
            // A negative count gives false, while a count of zero on an empty sequence gives true.
            Assert.False(items.ContainsAtLeastNTimes("a", -1));
            Assert.True(Enumerable.Empty<string>().ContainsAtLeastNTimes("a", 0));
            Assert.True(items.ContainsAtLeastNTimes("a", 1));
            // Without a comparer the match is case sensitive, so "A" does not match "a".
            Assert.False(items.ContainsAtLeastNTimes("A", 1));
        }

        [Fact]
        public void ContainsAtLeastNTimesUsesComparer()
        {
            var items = new[] { "a", "B", "A" };

            Assert.True(items.ContainsAtLeastNTimes("b", 1, StringComparer.OrdinalIgnoreCase));
            // Ignoring case, "a" matches both "a" and "A", which gives the two occurrences asked
            // for.
            Assert.True(items.ContainsAtLeastNTimes("a", 2, StringComparer.OrdinalIgnoreCase));
        }

        [Fact]
        public void MinOrNullAndMaxOrNullForEveryNumberType()
        {
            Assert.Equal(1, new[] { 4, 1, 9 }.MinOrNull());
            Assert.Equal(9, new[] { 4, 1, 9 }.MaxOrNull());
            Assert.Equal(-2L, new[] { 5L, -2L }.MinOrNull());
            Assert.Equal(5L, new[] { 5L, -2L }.MaxOrNull());
            Assert.Equal(0.5, new[] { 2.5, 0.5 }.MinOrNull());
            Assert.Equal(2.5, new[] { 2.5, 0.5 }.MaxOrNull());
            Assert.Equal(0.5f, new[] { 2.5f, 0.5f }.MinOrNull());
            Assert.Equal(2.5f, new[] { 2.5f, 0.5f }.MaxOrNull());
            Assert.Equal(0.5m, new[] { 2.5m, 0.5m }.MinOrNull());
            Assert.Equal(2.5m, new[] { 2.5m, 0.5m }.MaxOrNull());

            // Empty sources give null for every number type, where Enumerable.Min and Max throw on
            // empty non-nullable sequences.
            Assert.Null(new int[0].MinOrNull());
            Assert.Null(new int[0].MaxOrNull());
            Assert.Null(new long[0].MinOrNull());
            Assert.Null(new long[0].MaxOrNull());
            Assert.Null(new double[0].MinOrNull());
            Assert.Null(new double[0].MaxOrNull());
            Assert.Null(new float[0].MinOrNull());
            Assert.Null(new float[0].MaxOrNull());
            Assert.Null(new decimal[0].MinOrNull());
            Assert.Null(new decimal[0].MaxOrNull());
        }

        [Fact]
        public void MinOrNullAndMaxOrNullThrowOnNullSource()
        {
            // Casting null to each sequence type picks the overload for that number type.
            Assert.Throws<ArgumentNullException>(() => ((IEnumerable<int>)null).MinOrNull());
            Assert.Throws<ArgumentNullException>(() => ((IEnumerable<int>)null).MaxOrNull());
            Assert.Throws<ArgumentNullException>(() => ((IEnumerable<long>)null).MinOrNull());
            Assert.Throws<ArgumentNullException>(() => ((IEnumerable<long>)null).MaxOrNull());
            Assert.Throws<ArgumentNullException>(() => ((IEnumerable<double>)null).MinOrNull());
            Assert.Throws<ArgumentNullException>(() => ((IEnumerable<double>)null).MaxOrNull());
            Assert.Throws<ArgumentNullException>(() => ((IEnumerable<float>)null).MinOrNull());
            Assert.Throws<ArgumentNullException>(() => ((IEnumerable<float>)null).MaxOrNull());
            Assert.Throws<ArgumentNullException>(() => ((IEnumerable<decimal>)null).MinOrNull());
            Assert.Throws<ArgumentNullException>(() => ((IEnumerable<decimal>)null).MaxOrNull());
        }

        [Fact]
        public void MinOrDefaultAndMaxOrDefaultGiveExtremeOrDefault()
        {
            var items = new[] { "m", "c", "x" };
            var empty = new string[0];

            // Strings are ordered so that "c" < "m" < "x", and the fallback on the next line is
            // ignored because the source is not empty.
            Assert.Equal("c", items.MinOrDefault());
            Assert.Equal("x", items.MaxOrDefault("none"));
            // Without a fallback, an empty source gives default(string), which is null.
            Assert.Null(empty.MinOrDefault());
            Assert.Null(empty.MaxOrDefault());
            Assert.Equal("none", empty.MinOrDefault("none"));
            Assert.Equal("none", empty.MaxOrDefault("none"));
        }

        [Fact]
        public void MinOrDefaultAndMaxOrDefaultThrowOnNullSource()
        {
            IEnumerable<int> none = null;

            // Both forms throw on a null source, with or without a fallback.
            Assert.Throws<ArgumentNullException>(() => none.MinOrDefault());
            Assert.Throws<ArgumentNullException>(() => none.MinOrDefault(1));
            Assert.Throws<ArgumentNullException>(() => none.MaxOrDefault());
            Assert.Throws<ArgumentNullException>(() => none.MaxOrDefault(1));
        }
    }
}
