using System.Collections.Generic;
using System.Linq;

namespace PrineMex.Utilities.ELinq
{
    public static partial class EnumerableExtensions
    {
        /// <summary>
        /// The items in batches of at most the size, in their order.
        /// </summary>
        public static IEnumerable<IEnumerable<T>> Slice<T>(this IEnumerable<T> items, int size)
        {
            List<T> list = items.ToList();
            for (int i = 0; i < list.Count; i += size)
            {
                yield return list.Skip(i).Take(size);
            }
        }
    }
}
