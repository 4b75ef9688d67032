/*
 * The installation's link with a cloud site (tblCloudConfiguration, the first row).
 */
using System.Data;
using System.Linq;
using System.Threading.Tasks;
using PrineMex.DL.Infrastructure;
using PrineMex.Domain.Lec;
using PrineMex.IDL;
using PrineMex.Utilities;

namespace PrineMex.DL
{
    public class CloudConfigurationRepository : ICloudConfigurationRepository
    {
        /// <summary>
        /// Only Status is selected, from the row with the lowest CloudConfigurationId, so every
        /// other CloudConfiguration property keeps its default; an empty table gives null from both
        /// methods.
        /// </summary>
        private const string Select = "SELECT TOP 1 Status FROM tblCloudConfiguration ORDER BY CloudConfigurationId";

        public CloudConfiguration FirstOrDefault(DatabaseContext context)
        {
            return Utils.DataTableToList<CloudConfiguration>(DB.Instance.ExecuteDataset(context.Connection, Select)).FirstOrDefault();
        }

        /// <summary>
        /// Runs the same query straight away on a connection to the given connection string, closes
        /// it, and wraps the result in an already completed Task.
        /// </summary>
        public Task<CloudConfiguration> GetPartialCloudConfiguration(string connectionString, string serverName)
        {
            using (IDbConnection connection = DB.Instance.NewDbConnection(connectionString))
            {
                return Task.FromResult(Utils.DataTableToList<CloudConfiguration>(DB.Instance.ExecuteDataset(connection, Select)).FirstOrDefault());
            }
        }
    }
}
