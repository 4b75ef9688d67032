/*
 * Reads all helpdesk users anew, and lets callers drop one user from ClientController's stored
 * users.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using LS.Models.Helpdesk;

namespace LS.Controllers.Helpdesk
{
    public static partial class ClientController
    {
        /// <summary>All helpdesk users, read anew.</summary>
        public static Dictionary<int, Client> GetClonedCachedClients()
        {
            // Ids of zero and below are left out. This neither reads nor fills the clients
            // dictionary.
            return DB.ExecuteDataset("SELECT * FROM htblusers WHERE userid > 0 ORDER BY name").Rows.Cast<DataRow>().Select(Read).ToDictionary(client => client.ClientID);
        }

        /// <summary>Forgets a user read earlier, whose details changed.</summary>
        internal static void Refresh(int userId)
        {
            // It locks the same dictionary as GetCachedClient. The next lookup re-reads the user,
            // and an id not stored is a no-op.
            lock (clients) clients.Remove(userId);
        }
    }
}
