/*
 * The agents' relay settings: one tsysEchoRelayConfig row that names the installation (its asset
 * state) and the scanning server that relays for the agents.
 */
using System;
using System.Data;
using PrineMex.BL.DatabaseCache;
using PrineMex.DL;
using PrineMex.DL.Infrastructure;
using PrineMex.Domain;
using PrineMex.Domain.Echo;
using PrineMex.IBL.Echo;
using PrineMex.Utilities;
using PrineMex.Utilities.Credentials;
using Ralvorix.EF.Toolkit;

namespace PrineMex.BL.Echo
{
    public class EchoRelayConfigManager : IEchoRelayConfigManager, IEchoRelayConfigManagerFactory
    {
        public IEchoRelayConfigManager Create(TsysASServersCachedRow server, CredentialEncryption credentialEncryption)
        {
            return new EchoRelayConfigManager();
        }

        /// <summary>
        /// The relay settings, of the given server or of any when none is given; null when none.
        /// </summary>
        public EchoRelayConfig GetEchoRelayConfig(IDbContext context, string servername)
        {
            using (DataTable table = DB.Instance.ExecuteDataset(context.Connection, "SELECT * FROM tsysEchoRelayConfig WHERE @servername IS NULL OR Servername = @servername", DB.Instance.NewDBParameter("@servername", servername)))
            {
                return table.Rows.Count == 0 ? null : Utils.DataTableToList<EchoRelayConfig>(table)[0];
            }
        }

        public void CreateEchoRelayConfig(Guid assetState, AsServer asServer, DatabaseContext context)
        {
            DB.Instance.ExecuteNonQuery(context.Connection, "INSERT INTO tsysEchoRelayConfig (AssetState, Servername) VALUES (@assetstate, @servername)",
                DB.Instance.NewDBParameter("@assetstate", assetState.ToString()), DB.Instance.NewDBParameter("@servername", asServer.Servername));
        }

        /// <summary>
        /// Stores the relay's state flags and last sync time on its row.
        /// </summary>
        public void UpdateRelayConfig(EchoRelayConfig relayConfig, IDbContext context)
        {
            DB.Instance.ExecuteNonQuery(context.Connection, "UPDATE tsysEchoRelayConfig SET Enabled = @enabled, RequestValidation = @requestvalidation, OverrideAvailable = @overrideavailable, RequestOverride = @requestoverride, RequestDisable = @requestdisable, LastDataSync = @lastdatasync WHERE Servername = @servername",
                DB.Instance.NewDBParameter("@enabled", relayConfig.Enabled), DB.Instance.NewDBParameter("@requestvalidation", relayConfig.RequestValidation),
                DB.Instance.NewDBParameter("@overrideavailable", relayConfig.OverrideAvailable), DB.Instance.NewDBParameter("@requestoverride", relayConfig.RequestOverride),
                DB.Instance.NewDBParameter("@requestdisable", relayConfig.RequestDisable), DB.Instance.NewDBParameter("@lastdatasync", (object)relayConfig.LastDataSync ?? DBNull.Value),
                DB.Instance.NewDBParameter("@servername", relayConfig.Servername));
        }

        /// <summary>
        /// Asks the relay to validate its connection (and to take over from another relay when asked).
        /// </summary>
        public void RequestRelayValidation(IDbContext context, bool requestOverride)
        {
            DB.Instance.ExecuteNonQuery(context.Connection, "UPDATE tsysEchoRelayConfig SET RequestValidation = 1, RequestOverride = @requestoverride",
                DB.Instance.NewDBParameter("@requestoverride", requestOverride));
        }

        public void Dispose()
        {
        }
    }
}
