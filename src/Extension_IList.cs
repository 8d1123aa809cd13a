using System;
using System.Collections.Generic;

namespace Aldario.Common.CollectionExtensions
{
    public static class Extension_IList
    {
        /// <summary>
        ///     Sets the value at the given position. If the index doesn't currently exist, the item is inserted
        ///         at that position.
        /// </summary>
        public static IList<T> SetAt<T>(this IList<T> list, int index, T item)
        {
            // Negative indexes are rejected before touching the list.
            if (index < 0)
            {
                throw new IndexOutOfRangeException();
            }

            if (index < list.Count)
            {
                list[index] = item;
            }
            else
            {
                // Insert only succeeds when index equals Count; a larger index throws from the
                // list rather than padding gaps.
                list.Insert(index, item);
            }

            // The same list instance is changed in place and returned; no copy is made.
            return list;
        }
    }
}
