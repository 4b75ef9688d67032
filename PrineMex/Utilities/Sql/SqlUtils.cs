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
    }
}
