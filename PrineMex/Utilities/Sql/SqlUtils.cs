namespace PrineMex.Utilities.Sql
{
    public static class SqlUtils
    {
        /// <summary>
        /// The SQL Server release of a product version ("15.0.2000.5" is SQL Server 2019).
        /// </summary>
        public static string GetSqlServerVersion(string productVersion)
        {
            switch ((productVersion ?? string.Empty).Split('.')[0])
            {
                case "10": return "SQL Server 2008";
                case "11": return "SQL Server 2012";
                case "12": return "SQL Server 2014";
                case "13": return "SQL Server 2016";
                case "14": return "SQL Server 2017";
                case "15": return "SQL Server 2019";
                case "16": return "SQL Server 2022";
                default: return "SQL Server";
            }
        }
    }
}
