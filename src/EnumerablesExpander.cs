/*
 * Lazily concatenates several sequences into one, yielding items in argument order only as the
 * result is iterated.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Aldario.Common.CollectionExtensions
{
    public static class EnumerablesExpander
    {
        public static IEnumerable CombineEnumerables(params IEnumerable[] enumerables)
        {
            // Unlike the generic overload, a null element here throws when it is reached.
            foreach (IEnumerable enumerable in enumerables)
            {
                foreach (object obj in enumerable)
                {
                    yield return obj;
                }
            }
        }

        public static IEnumerable<T> CombineEnumerables<T>(params IEnumerable<T>[] enumerables)
        {
            // Null sequences are skipped, so (null, [1,2]) yields 1, 2.
            foreach (IEnumerable<T> enumerable in enumerables.Where(e => e != null))
            {
                foreach (T obj in enumerable)
                {
                    yield return obj;
                }
            }
        }
    }
}
