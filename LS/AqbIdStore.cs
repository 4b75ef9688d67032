using System;
using System.Collections.Generic;

namespace LS
{
    /// <summary>The ids of the report editor's query builders that a user's pages hold open, with the time each was last used.</summary>
    public partial class AqbIdStore
    {
        private readonly Dictionary<string, DateTime> lastUsed = new Dictionary<string, DateTime>();

        /// <summary>Marks the query builder as in use now.</summary>
        public void KeepAqbAlive(string id)
        {
            lock (lastUsed) lastUsed[id] = DateTime.Now;
        }
    }
}
