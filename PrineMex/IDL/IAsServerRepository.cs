using System.Collections.Generic;
using PrineMex.Domain;
using Ralvorix.EF.Toolkit;

namespace PrineMex.IDL
{
    /// <summary>
    /// The scanning servers' rows (tsysASServers).
    /// </summary>
    public interface IAsServerRepository
    {
        bool HasAnyServerAssetRecognitionEnabled(IDbContext context);
        AsServer GetAsServerByServerName(string serverName, IDbContext context);
        /// <summary>Sets the server's columns that the keys name to their values.</summary>
        void UpdateMultipleConfigProperties(AsServer asServer, Dictionary<string, object> properties, IDbContext context);
    }
}
