/*
 * Runs the echo asset sync job on a freshly started database without a licence. It checks that the
 * relay config row inserted beforehand keeps its LastDataSync unset.
 */
using System.Data;
using Microsoft.Extensions.DependencyInjection;
using PrineMex;
using PrineMex.DL.Infrastructure;
using PrineMex.Jobs;
using PrineMex.Utilities.Jobs;
using Xunit;

namespace Tests.Service
{
    public class EchoRelaySyncTests
    {
        [Fact]
        public void WithoutLicenceTheRelaySyncLeavesTheRelayUntouched()
        {
            using (ServiceProvider provider = ServiceRegistration.Build(ServiceRegistration.Create()))
            {
                ServiceDatabase.Start(provider);
                DB.Instance.ExecuteNonQuery("INSERT INTO tsysEchoRelayConfig (AssetState, Servername, Enabled, RelayKey) VALUES ('00000000-0000-0000-0000-000000000001', 'scan01', 1, '00000000-0000-0000-0000-000000000002')");

                provider.GetRequiredService<SynchronizeEchoAssetsJob>().Execute(new JobExecutionResultEventArgs());

                using (IDbConnection connection = DB.Instance.NewDbConnection())
                {
                    // ExecuteScalar gives DBNull.Value for a NULL column, so the untouched
                    // timestamp is compared with DBNull rather than null.
                    Assert.Equal(System.DBNull.Value, DB.Instance.ExecuteScalar(connection, "SELECT LastDataSync FROM tsysEchoRelayConfig WHERE Servername = 'scan01'"));
                }
            }
        }
    }
}
