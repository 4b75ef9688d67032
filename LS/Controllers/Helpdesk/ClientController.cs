/*
 * Keeps each helpdesk user once read, in one static dictionary that every caller shares. It also
 * turns an htblusers row into a Client, which the agent and all-users reads reuse.
 */
using System;
using System.Collections.Generic;
using System.Data;
using LS.Models.Helpdesk;

namespace LS.Controllers.Helpdesk
{
    /// <summary>The helpdesk's users (htblusers), each kept once read.</summary>
    public static partial class ClientController
    {
        /// <summary>
        /// Entries stay until Refresh removes them. The dictionary is locked on itself for every
        /// access.
        /// </summary>
        private static readonly Dictionary<int, Client> clients = new Dictionary<int, Client>();

        /// <summary>The user of the id; null where there is none.</summary>
        public static Client GetCachedClient(int userId)
        {
            // The lock covers the lookup, the query and the store, so concurrent callers never
            // write the dictionary at once.
            lock (clients)
            {
                Client client;
                if (clients.TryGetValue(userId, out client)) return client;
                DataTable rows = DB.ExecuteDataset("SELECT * FROM htblusers WHERE userid = @userId", DB.NewDBParameter("@userId", userId));
                // A missing user is not stored, so every call for that id queries again.
                if (rows.Rows.Count == 0) return null;
                return clients[userId] = Read(rows.Rows[0]);
            }
        }

        /// <summary>The user of an htblusers row; one without a name is shown by his user name.</summary>
        internal static Client Read(DataRow row)
        {
            // Only a NULL name falls back to the user name. A row with name NULL and username
            // "user1" gets Name "user1", while an empty name stays empty. The other NULL columns
            // become "".
            return new Client
            {
                ClientID = Convert.ToInt32(row["userid"]),
                Name = (row["name"] == DBNull.Value ? row["username"] : row["name"]).ToString(),
                Username = row["username"].ToString(),
                Userdomain = row["userdomain"].ToString(),
                Email = row["email"].ToString(),
                Telephone = row["telephone"].ToString(),
                Mobile = row["mobile"].ToString(),
                Company = row["company"].ToString(),
                Department = row["department"].ToString(),
                Address = row["address"].ToString(),
                Info = row["info"].ToString(),
                Fax = row["fax"].ToString(),
                Image = row["img"].ToString()
            };
        }
    }
}
