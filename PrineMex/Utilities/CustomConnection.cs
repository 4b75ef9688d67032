using System.Configuration;
using PrineMex.BL;

namespace PrineMex.Utilities
{
    public static class CustomConnection
    {
        /// <summary>
        /// Takes the database connection from the config file's connection string "ralvorix".
        /// </summary>
        public static void CheckCustomConnectionString(IScanConfig scanConfig)
        {
            scanConfig.ConnectionString = ConfigurationManager.ConnectionStrings["ralvorix"]?.ConnectionString;
        }
    }
}
