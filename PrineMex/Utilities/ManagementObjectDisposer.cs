/*
 * Each Get call records its searcher and its result collection in one list, and Dispose disposes
 * them in the order they were made and then empties the list, so a single using block covers every
 * query run through the instance and a second Dispose finds nothing left to dispose.
 */
using System;
using System.Collections.Generic;
using System.Management;

namespace PrineMex.Utilities
{
    /// <summary>
    /// Runs WMI queries and disposes their searchers and results together on Dispose.
    /// </summary>
    public sealed class ManagementObjectDisposer : IDisposable
    {
        private readonly List<IDisposable> _disposables = new List<IDisposable>();

        /// <summary>
        /// The getter builds a new options object on each read, so a caller that changes one does
        /// not change the defaults of later queries.
        /// </summary>
        public static EnumerationOptions DefaultEnumerationSettings => new EnumerationOptions { ReturnImmediately = true, Rewindable = false };

        public IEnumerable<ManagementObject> Get(string query, ManagementScope scope = null, EnumerationOptions options = null)
        {
            var searcher = new ManagementObjectSearcher(scope, new ObjectQuery(query), options ?? DefaultEnumerationSettings);
            _disposables.Add(searcher);
            var result = searcher.Get();
            _disposables.Add(result);
            return System.Linq.Enumerable.Cast<ManagementObject>(result);
        }

        public void Dispose()
        {
            foreach (var disposable in _disposables)
            {
                disposable.Dispose();
            }

            _disposables.Clear();
        }
    }
}
