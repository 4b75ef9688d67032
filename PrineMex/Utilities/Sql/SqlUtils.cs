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

        /// <summary>
        /// The script without its "--" line comments and "/* */" block comments (unless kept), leaving
        /// string literals and the line breaks as they are.
        /// </summary>
        public static string RemoveComments(string sql, bool keepLineComments, bool keepBlockComments)
        {
            var result = new System.Text.StringBuilder(sql.Length);
            int i = 0;

            while (i < sql.Length)
            {
                char c = sql[i];

                if (c == '\'')
                {
                    int end = sql.IndexOf('\'', i + 1);

                    while (end >= 0 && end + 1 < sql.Length && sql[end + 1] == '\'')
                    {
                        end = sql.IndexOf('\'', end + 2);
                    }

                    end = end < 0 ? sql.Length : end + 1;
                    result.Append(sql, i, end - i);
                    i = end;
                }
                else if (!keepLineComments && c == '-' && i + 1 < sql.Length && sql[i + 1] == '-')
                {
                    while (i < sql.Length && sql[i] != '\n' && sql[i] != '\r')
                    {
                        i++;
                    }
                }
                else if (!keepBlockComments && c == '/' && i + 1 < sql.Length && sql[i + 1] == '*')
                {
                    int end = sql.IndexOf("*/", i + 2, System.StringComparison.Ordinal);
                    end = end < 0 ? sql.Length : end + 2;

                    foreach (char skipped in sql.Substring(i, end - i))
                    {
                        if (skipped == '\n')
                        {
                            result.Append('\n');
                        }
                    }

                    i = end;
                }
                else
                {
                    result.Append(c);
                    i++;
                }
            }

            return result.ToString();
        }
    
        /// <summary>
        /// The service pack of a SQL Server 2016 build ("13.0.5026.0" is SP2), which SQL Server
        /// reports as 0; null for its first release and for other versions.
        /// </summary>
        public static string GenerateSpLevelForSqlServer2016(string version)
        {
            var parts = (version ?? string.Empty).Split('.');
            if (parts.Length < 3 || parts[0] != "13" || !int.TryParse(parts[2], out int build))
            {
                return null;
            }

            return build >= 6300 ? "3" : build >= 5026 ? "2" : build >= 4001 ? "1" : null;
        }

        /// <summary>
        /// Whether SQL Server's datetime can hold the date (1753-01-01 to 9999-12-31).
        /// </summary>
        public static bool IsValidSqlDate(System.DateTime date)
        {
            return date >= new System.DateTime(1753, 1, 1);
        }
}
}
