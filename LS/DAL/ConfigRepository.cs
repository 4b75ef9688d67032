using System.Data;
using System.Linq;

namespace LS.DAL
{
    /// <summary>The installation's settings (tsysConfig).</summary>
    public class ConfigRepository
    {
        /// <summary>The settings named (all where none is named).</summary>
        public DataRow GetConfig(string[] columns)
        {
            return DB.ExecuteDataset("SELECT TOP 1 " + (columns.Length == 0 ? "*" : string.Join(", ", columns)) + " FROM tsysConfig").Rows.Cast<DataRow>().FirstOrDefault();
        }
    }
}
