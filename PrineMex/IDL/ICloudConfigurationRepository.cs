/*
 * Reads the cloud configuration through a DatabaseContext, or a partial one asynchronously from a
 * connection string and server name.
 */
using System.Threading.Tasks;
using PrineMex.DL;
using PrineMex.Domain.Lec;

namespace PrineMex.IDL
{
    public interface ICloudConfigurationRepository
    {
        CloudConfiguration FirstOrDefault(DatabaseContext context);
        Task<CloudConfiguration> GetPartialCloudConfiguration(string connectionString, string serverName);
    }
}
