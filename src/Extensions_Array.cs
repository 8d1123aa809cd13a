using System.Collections.Generic;
using System.Linq;

namespace Aldario.Common.CollectionExtensions
{
    public static class Extensions_Array
    {
        /// <summary>
        /// Adds the given item to an array.
        /// </summary>
        /// <typeparam name="T">The type of the array items.</typeparam>
        /// <param name="item">The item to add.</param>
        /// <returns>A new array containing all items, including the new one.</returns>
        public static T[] AddItem<T>(this T[] array, T item)
            => array.AddItems(item);

        /// <summary>
        /// Adds the given items to an array.
        /// </summary>
        /// <typeparam name="T">The type of the array items.</typeparam>
        /// <param name="items">The items to add.</param>
        /// <returns>A new array containing all items, including the new ones.</returns>
        public static T[] AddItems<T>(this T[] array, params T[] items)
            => array.AddItems((IEnumerable<T>)items);

        /// <summary>
        /// Adds the given items to an array.
        /// </summary>
        /// <typeparam name="T">The type of the array items.</typeparam>
        /// <param name="items">The items to add.</param>
        /// <returns>A new array containing all items, including the new ones.</returns>
        public static T[] AddItems<T>(this T[] array, IEnumerable<T> items)
        {
            // The source array is copied, never resized, so callers must use the returned array; a
            // null array throws.
            var list = array.ToList();
            // items are appended after the existing elements in enumeration order.
            list.AddRange(items);

            return list.ToArray();
        }
    }
}
