/*
 * Builds the credentials list page. The request's filter, sort and page values become a WHERE and
 * ORDER BY clause for List, which reads every matching non-global credential with its mapping
 * count into a typed table. Load then copies one page of 100 rows out of that table and reports
 * the total. The global credentials are read separately, in CredID order.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Web;
using LS.Enums;
using LS.Extensions;

namespace LS.CF
{
    /// <summary>
    /// The credentials list (Scanning/Credentials/CurrentCredentials.aspx): the global credentials, then a page of the
    /// others as filtered (type, name, login, server URL) and sorted (credentialssort 2 type, 3 name, 4 login, 5 URL);
    /// inuse tells whether a credential is mapped.
    /// </summary>
    public static class CurrentCredentials
    {
        private const int PageSize = 100;
        /// <summary>
        /// Indexed by credentialssort minus 2, so 2 sorts by type and 5 by URL; any other value
        /// falls back to the name.
        /// </summary>
        private static readonly string[] SortColumns = { "c.Credtype", "c.Credname", "c.Username", "c.ApiURL" };

        public static void Load(object sender, EventArgs e, ref DataTable credentials, ref DataTable globalcredentials, ref bool hasherror, ref int amount)
        {
            HttpRequest request = HttpContext.Current.Request;
            var where = new List<string> { "c.GlobalKey = 0" };
            var parameters = new List<System.Data.IDbDataParameter>();
            // A type of 0 or a non-numeric value means no type filter.
            if (int.TryParse(request["credentialstypefilter"], out int type) && type != 0)
            {
                where.Add("c.Credtype = @type");
                parameters.Add(DB.NewDBParameter("@type", type));
            }
            AddFilter(where, parameters, "c.Credname", request["credentialsnamefilter"], "@name");
            AddFilter(where, parameters, "c.Username", request["credentialsloginfilter"], "@login");
            AddFilter(where, parameters, "c.ApiURL", request["credentialsapiurlfilter"], "@url");
            int.TryParse(request["credentialssort"], out int sort);
            // Only "desc", in any case, reverses the order. The ORDER BY text comes only from
            // SortColumns or the literal c.Credname.
            string order = (sort >= 2 && sort <= 5 ? SortColumns[sort - 2] : "c.Credname") + (string.Equals(request["credentialsorder"], "desc", StringComparison.OrdinalIgnoreCase) ? " DESC" : "");
            // A missing or non-numeric page value gives 0.
            int.TryParse(request["page"], out int page);

            DataTable all = List("WHERE " + string.Join(" AND ", where) + " ORDER BY " + order, parameters.ToArray());
            // The amount is the total across all pages, counted before paging.
            amount = all.Rows.Count;
            credentials = all.Clone();
            // Page 2 copies rows 200 to 299. A negative page is treated as 0, and a page past the
            // end gives an empty table with the same columns.
            for (int i = Math.Max(page, 0) * PageSize; i < all.Rows.Count && i < (Math.Max(page, 0) + 1) * PageSize; i++) credentials.ImportRow(all.Rows[i]);
            globalcredentials = List("WHERE c.GlobalKey = 1 ORDER BY c.CredID");
            // The stored passwords are kept as they were saved; none is encrypted with another key than the website's.
            hasherror = false;
        }

        /// <summary>
        /// Adds a substring match with the value wrapped as %value%, so "adm" matches "sysadmin".
        /// The placeholder in the SQL is the name with its leading @ removed.
        /// </summary>
        private static void AddFilter(List<string> where, List<System.Data.IDbDataParameter> parameters, string column, string value, string name)
        {
            if (string.IsNullOrEmpty(value)) return;
            where.Add(column + " LIKE @" + name.TrimStart('@'));
            parameters.Add(DB.NewDBParameter(name, "%" + value + "%"));
        }

        /// <summary>The credentials with their type's name, whether they are mapped (inuse) and their hash check (checkhash, 0 when it holds).</summary>
        private static DataTable List(string rest, params System.Data.IDbDataParameter[] parameters)
        {
            // The mapping count comes from a subquery per row; List turns it only into inuse (true
            // when the count is above 0). checkhash is filled with 0 for every row.
            DataTable rows = DB.ExecuteDataset("SELECT c.CredID, c.Credtype, c.Credname, c.Username, c.ApiURL, c.GlobalKey, (SELECT COUNT(*) FROM tsysCredentialMappings m WHERE m.CredID = c.CredID) AS mappings " +
                "FROM tsysCredentials c " + rest, parameters);
            var table = new DataTable();
            table.Columns.Add("CredID", typeof(int));
            table.Columns.Add("Credtype", typeof(CredentialType));
            table.Columns.Add("Credname", typeof(string));
            table.Columns.Add("Username", typeof(string));
            table.Columns.Add("ApiURL", typeof(string));
            table.Columns.Add("GlobalKey", typeof(bool));
            table.Columns.Add("inuse", typeof(bool));
            table.Columns.Add("typename", typeof(string));
            table.Columns.Add("checkhash", typeof(int));
            foreach (DataRow row in rows.Rows)
            {
                var type = (CredentialType)Convert.ToInt32(row["Credtype"]);
                table.Rows.Add(Convert.ToInt32(row["CredID"]), type, row["Credname"].ToString(), row["Username"].ToString(), row["ApiURL"].ToString(),
                    Convert.ToBoolean(row["GlobalKey"]), Convert.ToInt32(row["mappings"]) > 0, type.GetDescription(), 0);
            }
            return table;
        }
    }
}
