using System.Collections.Generic;

namespace PrineMex.Utilities.ELinq
{
    public static partial class EnumerableExtensions
    {
        /// <summary>
        /// Adds the pairs to the dictionary; a key it holds already takes the new value when
        /// overwrite is set, else keeps its own.
        /// </summary>
        public static void AddRange<TKey, TValue>(this IDictionary<TKey, TValue> target, IEnumerable<KeyValuePair<TKey, TValue>> pairs, bool overwrite)
        {
            foreach (var pair in pairs)
            {
                if (overwrite || !target.ContainsKey(pair.Key))
                {
                    target[pair.Key] = pair.Value;
                }
            }
        }
    }
}
