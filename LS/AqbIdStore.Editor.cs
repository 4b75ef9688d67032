using System;
using System.Linq;

namespace LS
{
    public partial class AqbIdStore
    {
        /// <summary>How many report editors a user may hold open at once.</summary>
        public int MaxPossibleAqbIds = 5;

        /// <summary>An editor page that sent no heartbeat (every 20 seconds) for this long has been closed.</summary>
        private static readonly TimeSpan Idle = TimeSpan.FromMinutes(1);

        /// <summary>A new query builder id, or null while the user holds <see cref="MaxPossibleAqbIds"/> open.</summary>
        public string NewAqbId()
        {
            lock (lastUsed)
            {
                if (FreeAqbIds() <= 0) return null;
                string id = Guid.NewGuid().ToString("N");
                lastUsed[id] = DateTime.Now;
                return id;
            }
        }

        /// <summary>How many editors the user may still open; the ids of closed ones are given back first.</summary>
        public int FreeAqbIds()
        {
            lock (lastUsed)
            {
                foreach (string id in lastUsed.Where(x => DateTime.Now - x.Value > Idle).Select(x => x.Key).ToList()) lastUsed.Remove(id);
                return MaxPossibleAqbIds - lastUsed.Count;
            }
        }

        public void FreeAqbId(string id)
        {
            lock (lastUsed) lastUsed.Remove(id ?? "");
        }
    }
}
