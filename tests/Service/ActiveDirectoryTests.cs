using System;
using System.Data;
using Microsoft.Extensions.DependencyInjection;
using PrineMex;
using PrineMex.DL.Infrastructure;
using PrineMex.Interfaces;
using Xunit;

namespace Tests.Service
{
    public class ActiveDirectoryTests
    {
        /// <summary>
        /// No domain controller answers here (stubs/ActiveDirectory): the import of a user path
        /// tells why on the schedule's error, saves no directory object and leaves the connection
        /// closed.
        /// </summary>
        [Fact]
        public void AUserPathImportWithoutDomainControllerReportsWhyAndSavesNothing()
        {
            using (ServiceProvider provider = ServiceRegistration.Build(ServiceRegistration.Create()))
            {
                ServiceDatabase.Start(provider);
                IActiveDirectory activeDirectory = provider.GetRequiredService<IActiveDirectory>();

                using (IDbConnection connection = DB.Instance.NewDbConnection())
                {
                    activeDirectory.EnqueueScheduleUserAdsiPath("OU=Staff,DC=corp,DC=local", "corp", connection, out string error);

                    Assert.Equal("Could not retrieve NetBIOS domain from DNS corp.local", error);
                    Assert.Equal(ConnectionState.Closed, connection.State);
                    Assert.Equal(0, Convert.ToInt32(DB.Instance.ExecuteScalar(connection, "SELECT COUNT(*) FROM tblADObjects")));
                }
            }
        }
    }
}
