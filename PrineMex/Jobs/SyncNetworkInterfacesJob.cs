using System;
using System.Data;
using PrineMex.IBL;
using PrineMex.Utilities.Data;
using PrineMex.Utilities.Jobs;

namespace PrineMex.Jobs
{
    /// <summary>
    /// Every 10 minutes writes this server's network interfaces as the start last read them (they
    /// are read again when an address changes) to the asset radar's interface list
    /// (IAssetRadarManager.SyncInterfaces), after the start's first sync.
    /// </summary>
    public class SyncNetworkInterfacesJob : JobDefinition
    {
        private readonly IAssetRadarManager assetRadarManager;
        private readonly IDB db;

        public SyncNetworkInterfacesJob(IAssetRadarManager assetRadarManager, IDB db)
            : base(TimeSpan.FromMinutes(10))
        {
            this.assetRadarManager = assetRadarManager ?? throw new ArgumentNullException(nameof(assetRadarManager));
            this.db = db ?? throw new ArgumentNullException(nameof(db));
        }

        public override void Execute(JobExecutionResultEventArgs e)
        {
            using (IDbConnection connection = this.db.NewDbConnection())
            {
                // Past the start's first sync: not a new installation's.
                this.assetRadarManager.SyncInterfaces(connection, false);
            }
        }
    }
}
