/*
 * Checks the collection helpers. It covers a comparison delegate used as an equality comparer,
 * joining sequences with null parts, setting list items by index, removing items that match a
 * predicate, appending ranges, testing that items are held, and counting items. Lists and linked
 * lists are both used, so that helpers are exercised on collections with and without indexes. The
 * last test uses an endless iterator to show that counting stops early and disposes the
 * enumerator.
 */
using System.Collections;
using Xunit;

namespace Aldario.Common.CollectionExtensions.Tests
{
    public class CollectionTests
    {
        [Fact]
        public void ComparisonActsAsEqualityInHashSetAndDictionary()
        {
            var comparer = new ComparisonEqualityComparer<string>(StringComparer.OrdinalIgnoreCase.Compare);
            var set = new HashSet<string>(comparer) { "a", "A", "b" };
            var dictionary = new Dictionary<string, int>(comparer) { ["Key"] = 1 };

            // "A" compares as zero against "a", so the set treats it as a duplicate and keeps the
            // first one added.
            Assert.Equal(new[] { "a", "b" }, set);
            Assert.Equal(1, dictionary["KEY"]);
            Assert.False(dictionary.ContainsKey("Other"));
        }

        [Fact]
        public void CombineEnumerablesJoinsSequencesInOrder()
        {
            Assert.Equal(new[] { 1, 2, 3 }, EnumerablesExpander.CombineEnumerables(new[] { 1, 2 }, new List<int> { 3 }));
            // The non-generic overload yields objects, so an int and a string can come out of one
            // sequence in input order.
            Assert.Equal(new object[] { 1, "a" }, EnumerablesExpander.CombineEnumerables((IEnumerable)new[] { 1 }, new[] { "a" }).Cast<object>());
        }

        [Fact]
        public void CombineEnumerablesGenericSkipsNullNonGenericThrows()
        {
            Assert.Equal(new[] { 1, 2 }, EnumerablesExpander.CombineEnumerables(new[] { 1 }, null, new[] { 2 }));
            // Building the joined sequence with a null part does not throw here, because the
            // exception only comes when enumeration reaches the null part; the generic overload
            // above skips the null part instead.
            var nonGeneric = EnumerablesExpander.CombineEnumerables((IEnumerable)new[] { 1 }, null);
            Assert.Throws<NullReferenceException>(() => nonGeneric.Cast<object>().ToList());
        }

        [Fact]
        public void SetAtReplacesOrInsertsAtCount()
        {
            IList<int> list = new List<int> { 1, 2 };

            // SetAt returns the same list instance, so calls can be chained.
            Assert.Same(list, list.SetAt(0, 5));
            // Index 2 equals Count, so the value is appended rather than replacing an item.
            list.SetAt(2, 7);

            Assert.Equal(new[] { 5, 2, 7 }, list);
        }

        [Fact]
        public void SetAtRejectsNegativeAndBeyondCountIndexes()
        {
            IList<int> list = new List<int> { 1 };

            // A negative index and an index past Count fail with different exception types, and
            // the next assertion shows that neither failed call changed the list.
            Assert.Throws<IndexOutOfRangeException>(() => list.SetAt(-1, 0));
            Assert.Throws<ArgumentOutOfRangeException>(() => list.SetAt(2, 0));
            Assert.Equal(new[] { 1 }, list);
        }

        [Fact]
        public void RemoveDropsEveryMatchIncludingDuplicates()
        {
            var list = new List<int> { 1, 2, 3, 2, 4, 2 };

            // Every 2 is removed, not only the first one as List<T>.Remove(T) would do, so 1, 3, 4
            // is left in its original order.
            list.Remove(x => x == 2);

            Assert.Equal(new[] { 1, 3, 4 }, list);
        }

        [Fact]
        public void RemoveWorksOnCollectionThatIsNotList()
        {
            // LinkedList<T> does not implement IList<T>, so this test covers removal from a
            // collection that has no index.
            var linked = new LinkedList<int>(new[] { 2, 1, 2, 3 });

            linked.Remove(x => x != 1);

            Assert.Equal(new[] { 1 }, linked);
        }

        [Fact]
        public void AddRangeAppendsToList()
        {
            ICollection<int> list = new List<int> { 1 };

            // AddRange returns the collection it was called on, so calls can be chained.
            Assert.Same(list, list.AddRange(new[] { 2, 3 }));
            Assert.Equal(new[] { 1, 2, 3 }, list);
        }

        [Fact]
        public void AddRangeAppendsToCollectionThatIsNotList()
        {
            ICollection<int> linked = new LinkedList<int>(new[] { 1 });

            linked.AddRange(new[] { 2, 3 });

            Assert.Equal(new[] { 1, 2, 3 }, linked);
        }

        [Fact]
        public void ContainsTellsWhetherAllItemsAreHeld()
        {
            var list = new List<int> { 1, 2, 3 };

            // The order of the wanted items does not matter, but a single missing item, 4, makes
            // the result false.
            Assert.True(list.Contains(new List<int> { 3, 1 }));
            Assert.False(list.Contains(new List<int> { 1, 4 }));
            // The params overload takes the wanted items directly as arguments.
            Assert.True(list.Contains(2, 3));
            Assert.False(list.Contains(2, 5));
        }

        [Fact]
        public void ContainsThrowsOnNullItemsAndIsTrueForNone()
        {
            var list = new List<int> { 1 };

            // A null item sequence throws, while an empty params list gives true because no item
            // is missing.
            Assert.Throws<ArgumentNullException>(() => list.Contains((IEnumerable<int>)null));
            Assert.True(list.Contains());
        }

        [Fact]
        public void HasMoreThanOneItemForCollectionsAndSequences()
        {
            Assert.True(new ArrayList { 1, 2 }.HasMoreThanOneItem());
            Assert.False(new ArrayList { 1 }.HasMoreThanOneItem());
            Assert.False(((IEnumerable)Enumerable.Range(0, 1).Select(x => x)).HasMoreThanOneItem());
        }

        [Fact]
        public void HasMoreThanOneItemReadsEndlessSequenceAtMostTwiceAndDisposesIt()
        {
            var reads = 0;
            var disposed = false;
            // The iterator counts every item it yields in reads; its finally block runs when the
            // enumerator is disposed and sets disposed.
            IEnumerable<int> Endless()
            {
                try
                {
                    while (true)
                        yield return ++reads;
                }
                finally
                {
                    disposed = true;
                }
            }

            Assert.True(((IEnumerable)Endless()).HasMoreThanOneItem());
            // Exactly two reads show that the check stops after the second item instead of running
            // forever.
            Assert.Equal(2, reads);
            Assert.True(disposed);
        }
    }
}
