using System;
using System.Collections.Generic;

namespace PrineMex.AD
{
    /// <summary>
    /// A related object (member, group, manager) as far as the relation tables need it: its
    /// database id and subtype table. A process-wide cache by distinguished name spares binding
    /// to the same relative again.
    /// </summary>
    public class AdRelative : IComparable
    {
        private static readonly Dictionary<string, AdRelative> Cache = new Dictionary<string, AdRelative>(StringComparer.InvariantCultureIgnoreCase);
        private static readonly object CacheLock = new object();

        public AdRelative(ADObject adObject)
        {
            ObjectId = adObject.ObjectId;
            SubtypeTableName = adObject.SubtypeTableName;
        }

        public int ObjectId { get; }

        public string SubtypeTableName { get; }

        /// <summary>
        /// Orders by database id, as the relation merge in ADObject needs.
        /// </summary>
        public int CompareTo(object obj)
        {
            return ObjectId.CompareTo(((AdRelative)obj).ObjectId);
        }

        /// <summary>
        /// Caches an object just written, under its own distinguished name; one without a name or
        /// a database id is not cached.
        /// </summary>
        public static void AddToCache(ADObject adObject)
        {
            if (adObject.ObjectId > 0 && !string.IsNullOrWhiteSpace(adObject.DistinguishedName))
                AddToCache(adObject.DistinguishedName, new AdRelative(adObject));
        }

        public static void AddToCache(string distinguishedName, AdRelative relative)
        {
            lock (CacheLock)
                Cache[distinguishedName] = relative;
        }

        /// <summary>
        /// The cached relative of that name, or null.
        /// </summary>
        public static AdRelative GetFromCache(string distinguishedName)
        {
            lock (CacheLock)
                return Cache.TryGetValue(distinguishedName, out var relative) ? relative : null;
        }
    }
}
