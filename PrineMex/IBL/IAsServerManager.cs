/*
 * Lists all scanning servers or finds one by name through any IDbContext; updating a server needs
 * the concrete DatabaseContext.
 */
using System.Collections.Generic;
using PrineMex.DL;
using PrineMex.Domain;
using Ralvorix.EF.Toolkit;

namespace PrineMex.IBL
{
    /// <summary>
    /// The scanning-server rows (tsysASServers).
    /// </summary>
    public interface IAsServerManager
    {
        List<AsServer> GetAsServers(IDbContext context);
        AsServer GetAsServerByName(string serverName, IDbContext context);
        void UpdateAsServer(AsServer asServer, DatabaseContext context);
    }
}
