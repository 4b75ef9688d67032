using System.Collections.Generic;

namespace PrineMex.Domain.Extensions
{
    public static class LinkedListExtensions
    {
        /// <summary>
        /// The first value of the list, or the default when the list is null or empty.
        /// </summary>
        public static T GetFirst<T>(this LinkedList<T> list)
        {
            return list?.First != null ? list.First.Value : default(T);
        }
    }
}
