using System.Threading.Tasks;
using PrineMex.BL;
using Ralvorix.Scanning;

namespace PrineMex.Utilities.Data
{
    /// <summary>
    /// The deployment schedules: anp checks them and aoi turns the due ones into deployments of
    /// their assets. No file shows that work or names the tables of the schedules, so neither
    /// schedules anything yet (README, "Scanning service").
    /// </summary>
    public static class DeploymentScheduler
    {
        public static Task anp(IDB db, IScanConfig conf, IDateTimeService dateTimeService)
        {
            return Task.CompletedTask;
        }

        public static Task aoi(IDB db, IScanConfig conf, IDateTimeService dateTimeService, IAssetFactory assetFactory)
        {
            return Task.CompletedTask;
        }
    }
}
