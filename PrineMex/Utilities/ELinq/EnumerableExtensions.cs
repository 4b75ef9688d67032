using System.Collections.Generic;
using System.Linq;

namespace PrineMex.Utilities.ELinq
{
    public static partial class EnumerableExtensions
    {
        public static bool IsNullOrEmpty<T>(this IEnumerable<T> items)
        {
            return items == null || !items.Any();
        }
    }
}
