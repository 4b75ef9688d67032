using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace PrineMex.Utilities.Unopinionated
{
    public static class ObjectEnumerableExtensions
    {
        /// <summary>
        /// A directory attribute value as a sequence: null gives none, a single T gives one, an
        /// array or other collection gives its items of type T.
        /// </summary>
        public static IEnumerable<T> ObjectToEnumerable<T>(this object value)
        {
            if (value == null)
                return Enumerable.Empty<T>();
            if (value is T single)
                return new[] { single };
            if (value is IEnumerable items)
                return items.OfType<T>();
            return Enumerable.Empty<T>();
        }
    }
}
