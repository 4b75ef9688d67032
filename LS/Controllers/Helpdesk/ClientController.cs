using System;
using System.Collections.Generic;
using System.Data;
using LS.Models.Helpdesk;

namespace LS.Controllers.Helpdesk
{
    /// <summary>The helpdesk's users (htblusers), each kept once read.</summary>
    public static class ClientController
    {
        private static readonly Dictionary<int, Client> clients = new Dictionary<int, Client>();

        /// <summary>The user of the id; null where there is none.</summary>
        public static Client GetCachedClient(int userId)
        {
            lock (clients)
            {
                Client client;
                if (clients.TryGetValue(userId, out client)) return client;
                DataTable rows = DB.ExecuteDataset("SELECT username, name FROM htblusers WHERE userid = @userId", DB.NewDBParameter("@userId", userId));
                if (rows.Rows.Count == 0) return null;
                DataRow row = rows.Rows[0];
                return clients[userId] = new Client { Name = (row["name"] == DBNull.Value ? row["username"] : row["name"]).ToString() };
            }
        }
    }
}
