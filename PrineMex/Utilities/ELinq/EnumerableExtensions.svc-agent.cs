using System;

namespace PrineMex.Utilities.ELinq
{
    public static partial class EnumerableExtensions
    {
        /// <summary>
        /// The part of the array from start, length items long.
        /// </summary>
        public static ArraySegment<T> GetSlice<T>(this T[] items, int start, int length)
        {
            return new ArraySegment<T>(items, start, length);
        }
    }
}
