using System.Collections.Generic;
using PrineMex.DL;
using PrineMex.Domain;

namespace PrineMex.IBL
{
    /// <summary>
    /// The scanning-server rows (tsysASServers).
    /// </summary>
    public interface IAsServerManager
    {
        List<AsServer> GetAsServers(DatabaseContext context);
        AsServer GetAsServerByName(string serverName, DatabaseContext context);
        void UpdateAsServer(AsServer asServer, DatabaseContext context);
    }
}
