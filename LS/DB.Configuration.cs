using System.Data.Common;

namespace LS
{
    public static partial class DB
    {
        /// <summary>The server (data source) of the console's database, as its connection string names it.</summary>
        public static string GetDataSource()
        {
            var builder = new DbConnectionStringBuilder { ConnectionString = Global.ConnectionStrings["ralvorixdb"].ConnectionString };
            return builder.ContainsKey("Data Source") ? builder["Data Source"].ToString() : "";
        }
    }
}
