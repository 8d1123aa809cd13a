using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Aldario.Common.CollectionExtensions
{
    public static class Extensions_ICollection
    {
        /// <summary>
        /// Removes the items that meet the given condition from the collection.
        /// </summary>
        public static ICollection<T> Remove<T>(this ICollection<T> coll, Func<T, bool> condition)
        {
            // Matches are copied with ToList first because removing from coll while enumerating
            // the live Where query would invalidate the enumerator.
            foreach (var item in coll.Where(condition).ToList())
            {
                // Remove drops one occurrence per call, so duplicates each get their own entry in
                // the snapshot.
                coll.Remove(item);
            }

            return coll;
        }

        /// <summary>
        /// Adds the elements in the given enumeration to the back of the collection.
        /// </summary>
        /// <param name="rangeToAdd">The enumeration to add to the collection.</param>
        public static ICollection<T> AddRange<T>(this ICollection<T> collection, IEnumerable<T> rangeToAdd)
        {
            // List gets the bulk AddRange; other collections fall back to adding items one at a
            // time.
            if (collection is List<T> list)
            {
                list.AddRange(rangeToAdd);
                return list;
            }

            foreach (T item in rangeToAdd)
            {
                collection.Add(item);
            }

            return collection;
        }

        /// <summary>
        /// Returns whether the collection contains all items in the given sequence.
        /// </summary>
        public static bool Contains<T>(this ICollection<T> collection, IEnumerable<T> itemsToCheck)
        {
            if (itemsToCheck == null)
                throw new ArgumentNullException("itemsToCheck");

            // An empty itemsToCheck returns true.
            foreach (var item in itemsToCheck)
                if (!collection.Contains(item))
                    return false;

            return true;
        }

        /// <summary>
        /// Returns whether the collection contains all items in the given sequence.
        /// </summary>
        public static bool Contains<T>(this ICollection<T> collection, params T[] itemsToCheck)
            => collection.Contains((IEnumerable<T>)itemsToCheck);

        public static bool HasMoreThanOneItem(this ICollection collection)
        {
            // Reads Count directly, so the collection is never enumerated.
            return collection.Count > 1;
        }
    }
}
