using System.Collections.Generic;
using System.Linq;

namespace Aldario.Common.CollectionExtensions
{
    public static class ArrayFunctions
    {
        /// <summary>
        ///     Returns a new array with <paramref name="newItem"></paramref> as its last item.
        /// </summary>
        public static T[] AddArrayItem<T>(T[] items, T newItem)
        {
            // The list starts with a copy of items, so the caller's array is never modified; a
            // null items array throws.
            var list = new List<T>(items) { newItem };
            return list.ToArray();
        }
    }
}
