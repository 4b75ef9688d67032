using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Web;
using LS.WS.Exclude;
using Newtonsoft.Json;

namespace LS.CF
{
    public static partial class LicenseActions
    {
        /// <summary>The fields that each information tab's Save posts back (form field, column, kind: text, price, number,
        /// check or date), the table it saves to and its key. A field that the tab leaves disabled isn't posted and keeps its value.</summary>
        private static readonly Dictionary<string, string[]> InfoTabs = new Dictionary<string, string[]>
        {
            { "getinfo", new[] { "tblSqlLicenses", "LicenseID", "Priceperlicense:Priceperlicense:price", "LicenseType:LicenseType:number", "LicenseTypeComments:LicenseTypeComments:text",
                "LicenseContract:LicenseContract:check", "LicenseExpiration:LicenseExpiration:date", "LicenseContact:LicenseContact:text", "LicenseOwner:LicenseOwner:text", "Comments:Comments:text" } },
            { "getosinfo", new[] { "tblOsLicenses", "OSLicenseID", "Priceperlicense:Priceperlicense:price", "LicenseContact:LicenseContact:text", "LicenseOwner:LicenseOwner:text", "Comments:Comments:text" } },
            { "getsqlinfo", new[] { "tblSqlLicenses", "LicenseID", "PriceperlicenseSQL:PricePerServer:price", "LicenseTypeSQL:LicenseType:number", "LicenseTypeComments:LicenseTypeComments:text",
                "SharedCALs:SharedCAL:check", "NrOfTerms:NrOfTerms:number", "PricePerTerm:PricePerTerm:price", "LicenseExpirationSQL:LicenseExpiration:date",
                "LicenseContact:LicenseContact:text", "LicenseOwner:LicenseOwner:text", "Comments:Comments:text" } }
        };

        /// <summary>The rows that the tabs' delete links remove (the link's rel: the table, its key and the posted cell
        /// that holds the key; a table written table:key has a key of its own); an operating system license goes with its
        /// operating systems, orders and documents, a SQL Server license with its servers, software, orders and documents.</summary>
        private static readonly Dictionary<string, string[]> Deletes = new Dictionary<string, string[]>
        {
            { "delsoftware", new[] { "tblSqlLicensesSub", "LicenseSubID", "LicenseSubID" } },
            { "delorder", new[] { "tblSqlLicenseSubOrders", "Licensesuborderid", "LicensesuborderID" } },
            { "delsqlorder", new[] { "tblSqlLicenseOrders", "Licenseorderid", "Licenseorderid" } },
            { "delsqlserver", new[] { "tblSqlLicensesServer", "SubServerID", "SubServerID" } },
            { "delossoftware", new[] { "tblOsLicensesSub", "OSLicensesubid", "OSLicensesubid" } },
            { "delosorder", new[] { "tblOsLicenseSubOrders", "OSLicensesuborderid", "OSLicensesuborderid" } },
            { "delosLicense", new[] { "tblOsLicensesSub", "OSLicenseID", "LicenseidID", "tblOsLicenseSubOrders", "tblOsLicenseDocs", "tblOsLicenses" } },
            { "delsqllicense", new[] { "tblSqlLicensesServer", "sqlLicenseID", "LicenseID", "tblSqlLicensesSub", "tblSqlLicenseSubOrders", "tblSqlLicenseOrders", "tblSqlLicenseDocs", "tblSqlLicenses:LicenseID" } }
        };

        /// <summary>The tabs' tables whose cells are edited in place (the table's id is the action): the table saved to, its key,
        /// the posted cell that holds the key, then the cells that may be edited (column and kind, as an information tab's fields).</summary>
        private static readonly Dictionary<string, string[]> Edits = new Dictionary<string, string[]>
        {
            { "orderstable", new[] { "tblSqlLicenseSubOrders", "Licensesuborderid", "LicensesuborderID", "Orderdate:date", "Nrlicenses:number", "Priceperlicense:price", "Ordernumber:text", "Comments:text", "Licensekey:text" } },
            { "osorderstable", new[] { "tblOsLicenseSubOrders", "OSLicensesuborderid", "OSLicensesuborderid", "Orderdate:date", "Nrlicenses:number", "Priceperlicense:price", "Ordernumber:text", "Comments:text", "Licensekey:text" } },
            { "sqlserverorderstable", new[] { "tblSqlLicenseOrders", "Licenseorderid", "Licenseorderid", "Orderdate:date", "Nrlicenses:number", "Priceperlicense:price", "Ordernumber:text", "Comments:text" } },
            { "sqlorderstable", new[] { "tblSqlLicenseOrders", "Licenseorderid", "Licenseorderid", "Orderdate:date", "Nrlicenses:number", "Priceperlicense:price", "Ordernumber:text", "Comments:text" } },
            { "editsoftware", new[] { "tblSqlLicensesSub", "LicenseSubID", "LicenseSubID", "softwareName:text", "softwareVersion:text" } },
            { "ossoftware", new[] { "tblOsLicensesSub", "OSLicensesubid", "OSLicensesubid", "OS:text" } },
            { "editsservers", new[] { "tblSqlLicensesServer", "SubServerID", "SubServerID", "Name:text", "AssetName:text" } },
            { "docstable", new[] { "tblSqlLicenseDocs", "Doclink", "LicensesubdocID", "Comments:text" } },
            { "docstableos", new[] { "tblOsLicenseDocs", "Doclink", "LicensesubdocID", "Comments:text" } },
            { "docstablesql", new[] { "tblSqlLicenseDocs", "Doclink", "LicensedocID", "Comments:text" } }
        };

        /// <summary>Answers the actions that change licenses (the JSON that the tabs' scripts read): an information tab or
        /// the operating systems chosen for a license (addos) posted back, the delete links and the tables' in-place edits; false for the others. A document's
        /// file is sent back as it is.</summary>
        private static bool Save(HttpContext context, string action, string id, bool isPostBack)
        {
            string[] tab;
            HttpRequest request = context.Request;
            if (action != null && Deletes.TryGetValue(action, out tab))
                ConfigActions.Answer(() =>
                {
                    foreach (string[] table in tab.Take(1).Concat(tab.Skip(3)).Select(x => (x + ":" + tab[1]).Split(':')))
                        DB.ExecuteNonQuery("DELETE FROM " + table[0] + " WHERE " + table[1] + " = @id", DB.NewDBParameter("@id", int.Parse(request.Form[tab[2]])));
                    return new JsReturnObject();
                });
            else if (action != null && Edits.TryGetValue(action, out tab))
                ConfigActions.Answer(() => EditCell(request, tab));
            else if (action == "addos" && isPostBack)
                ConfigActions.Answer(() => AddOs(int.Parse(id), JsonConvert.DeserializeObject<string[]>(request.Form["selected"] ?? "[]") ?? new string[0]));
            else if (action == "getsoftwarelist")
            {
                context.Response.Clear();
                context.Response.Write(SoftwareList(request, int.Parse(id)));
            }
            else if (action == "getsqllicenseslist")
            {
                context.Response.Clear();
                context.Response.Write(SqlServerList(request));
            }
            else if (action == "addsqlserver" && isPostBack)
                ConfigActions.Answer(() => AddSqlServers(int.Parse(id), JsonConvert.DeserializeObject<string[][]>(request.Form["selected"] ?? "[]") ?? new string[0][]));
            else if (action == "addsoftware" && isPostBack)
                ConfigActions.Answer(() => AddSoftware(int.Parse(id), JsonConvert.DeserializeObject<string[][]>(request.Form["selected"] ?? "[]") ?? new string[0][]));
            else if (action == "addnewsoftlicense" && request.Form["name"] != null)
                ConfigActions.Answer(() => NewSoftware(request.Form["name"].Trim(), (request.Form["version"] ?? "").Trim()));
            else if (action == "addnewos" && request.Form["addOS"] != null)
                ConfigActions.Answer(() => NewSoftware(request.Form["addOS"].Trim(), ""));
            else if (action == "addsqllicense" && isPostBack)
                ConfigActions.Answer(() => AddSqlLicense((request.Form["selected"] ?? "").Trim()));
            else if (action == "addorder" && isPostBack)
                ConfigActions.Answer(() => AddOrder(request, int.Parse(id)));
            else if (action == "adddoc" && isPostBack)
            {
                ConfigActions.Answer(() => AddDoc(context, DocTabs.First(x => x[0] == (request["to"] ?? "")), int.Parse(id)));
                context.Response.ContentType = "text/plain";   // the dialog posts through a frame, whose text is read as the answer
            }
            else if ((tab = DocTabs.FirstOrDefault(x => x[3] == action)) != null)
                SendDoc(context, tab, id);
            else if ((tab = DocTabs.FirstOrDefault(x => x[4] == action)) != null)
                ConfigActions.Answer(() => DeleteDoc(context, tab, request.Form[tab[5]]));
            else if (action != null && isPostBack && InfoTabs.TryGetValue(action, out tab))
                ConfigActions.Answer(() => SaveTab(request, tab, int.Parse(id)));
            else
                return false;
            context.Response.End();
            return true;
        }

        /// <summary>The operating systems chosen for a license (a row each), or for new licenses (id -1: a license each, named after it).</summary>
        private static JsReturnObject AddOs(int id, string[] names)
        {
            names = names.Select(x => HttpUtility.HtmlDecode(x).Trim()).Where(x => x != "").Distinct().ToArray();
            if (names.Length == 0) return ConfigActions.Failed("Select an operating system.");
            var result = new JsReturnObject();
            foreach (string name in names)
            {
                int license = id;
                if (id == -1)
                {
                    DB.ExecuteNonQuery("INSERT INTO tblOsLicenses (OS) VALUES (@os)", DB.NewDBParameter("@os", name));
                    license = Convert.ToInt32(DB.ExecuteScalar("SELECT MAX(OSLicenseID) FROM tblOsLicenses WHERE OS = @os", DB.NewDBParameter("@os", name)));
                }
                DB.ExecuteNonQuery("INSERT INTO tblOsLicensesSub (OSLicenseID, OS) VALUES (@id, @os)", DB.NewDBParameter("@id", license), DB.NewDBParameter("@os", name));
                object row = id == -1 ? license : DB.ExecuteScalar("SELECT MAX(OSLicensesubid) FROM tblOsLicensesSub WHERE OSLicenseID = @id", DB.NewDBParameter("@id", license));
                result.AddedRows.Add(new object[] { HttpUtility.HtmlEncode(name), row });
            }
            return result;
        }

        /// <summary>getsoftwarelist: the software installed (name, publisher and version, with how many installs) that a license
        /// doesn't cover yet, a page at a time for the picker's table (sEcho, iDisplayStart, iDisplayLength, sSearch_1 to 3).</summary>
        private static string SoftwareList(HttpRequest request, int id)
        {
            var covered = new HashSet<string>(DB.ExecuteDataset("SELECT softwareName, softwareVersion FROM tblSqlLicensesSub WHERE sqlLicenseID = @id", DB.NewDBParameter("@id", id))
                .Rows.Cast<DataRow>().Select(row => row["softwareName"] + "\n" + row["softwareVersion"]), StringComparer.OrdinalIgnoreCase);
            string[] columns = { "", "softwareName", "SoftwarePublisher", "softwareVersion" };
            List<DataRow> rows = DB.ExecuteDataset("SELECT u.softwareName, u.SoftwarePublisher, s.softwareVersion, COUNT(*) AS Total FROM tblSoftware s INNER JOIN tblSoftwareUni u ON u.SoftID = s.softID"
                + " GROUP BY u.softwareName, u.SoftwarePublisher, s.softwareVersion ORDER BY u.softwareName, s.softwareVersion").Rows.Cast<DataRow>()
                .Where(row => !covered.Contains(row["softwareName"] + "\n" + row["softwareVersion"])
                    && Enumerable.Range(1, 3).All(i => row[columns[i]].ToString().IndexOf(request["sSearch_" + i] ?? "", StringComparison.OrdinalIgnoreCase) >= 0)).ToList();
            return TablePage(request, rows, row => new object[] { "<input type=\"checkbox\" class=\"chksoft\" />", HttpUtility.HtmlEncode(row["softwareName"]),
                HttpUtility.HtmlEncode(row["SoftwarePublisher"]), HttpUtility.HtmlEncode(row["softwareVersion"]), row["Total"], "" });
        }

        /// <summary>getsqllicenseslist: the SQL Servers scanned (name, edition, asset) that no license covers yet, a page at a
        /// time for the picker's table (sSearch_1 to 3); a row's id is the server's.</summary>
        private static string SqlServerList(HttpRequest request)
        {
            string[] columns = { "", "Name", "Edition", "AssetName" };
            List<DataRow> rows = DB.ExecuteDataset("SELECT s.SqlServerId, s.Name, s.Edition, a.AssetName FROM tblSqlServers s INNER JOIN tblAssets a ON a.AssetID = s.AssetID"
                + " WHERE NOT EXISTS (SELECT SubServerID FROM tblSqlLicensesServer l WHERE l.Name = s.Name AND l.AssetName = a.AssetName) ORDER BY s.Name").Rows.Cast<DataRow>()
                .Where(row => Enumerable.Range(1, 3).All(i => row[columns[i]].ToString().IndexOf(request["sSearch_" + i] ?? "", StringComparison.OrdinalIgnoreCase) >= 0)).ToList();
            return TablePage(request, rows, row => new Dictionary<string, object> { { "DT_RowId", row["SqlServerId"] }, { "0", "<input type=\"checkbox\" class=\"chksoft\" />" },
                { "1", HttpUtility.HtmlEncode(row["Name"]) }, { "2", HttpUtility.HtmlEncode(row["Edition"]) }, { "3", HttpUtility.HtmlEncode(row["AssetName"]) }, { "4", "" } });
        }

        /// <summary>The SQL Servers chosen for a license (each its name, edition, asset and id), answered as the license's server rows.</summary>
        private static JsReturnObject AddSqlServers(int id, string[][] selected)
        {
            if (selected.Length == 0) return ConfigActions.Failed("Select a SQL Server.");
            var result = new JsReturnObject();
            foreach (string[] server in selected.Where(x => x.Length > 2))
            {
                string name = HttpUtility.HtmlDecode(server[0]).Trim(), asset = HttpUtility.HtmlDecode(server[2]).Trim();
                DB.ExecuteNonQuery("INSERT INTO tblSqlLicensesServer (sqllicenseID, Name, AssetName) VALUES (@id, @name, @asset)",
                    DB.NewDBParameter("@id", id), DB.NewDBParameter("@name", name), DB.NewDBParameter("@asset", asset));
                result.AddedRows.Add(new object[] { HttpUtility.HtmlEncode(name), DB.ExecuteScalar("SELECT MAX(SubServerID) FROM tblSqlLicensesServer WHERE sqllicenseID = @id", DB.NewDBParameter("@id", id)), HttpUtility.HtmlEncode(asset) });
            }
            return result;
        }

        /// <summary>The rows asked for of a picker's table, as the table's script reads them.</summary>
        private static string TablePage(HttpRequest request, List<DataRow> rows, Func<DataRow, object> cells)
        {
            int.TryParse(request["iDisplayStart"], out int start);
            if (!int.TryParse(request["iDisplayLength"], out int length) || length <= 0) length = rows.Count;
            return JsonConvert.SerializeObject(new Dictionary<string, object>
            {
                { "sEcho", Convert.ToInt32(request["sEcho"] ?? "0") },
                { "iTotalRecords", rows.Count },
                { "iTotalDisplayRecords", rows.Count },
                { "aaData", rows.Skip(start).Take(length).Select(cells).ToList() }
            });
        }

        /// <summary>The software chosen for a license (each its name and version), answered as the license's software rows.</summary>
        private static JsReturnObject AddSoftware(int id, string[][] selected)
        {
            if (selected.Length == 0) return ConfigActions.Failed("Select the software.");
            var result = new JsReturnObject();
            foreach (string[] software in selected.Where(x => x.Length > 0))
            {
                string name = HttpUtility.HtmlDecode(software[0]).Trim(), version = software.Length > 1 ? HttpUtility.HtmlDecode(software[1]).Trim() : "";
                DB.ExecuteNonQuery("INSERT INTO tblSqlLicensesSub (sqlLicenseID, softwareName, softwareVersion) VALUES (@id, @name, @version)",
                    DB.NewDBParameter("@id", id), DB.NewDBParameter("@name", name), DB.NewDBParameter("@version", version));
                result.AddedRows.Add(new object[] { HttpUtility.HtmlEncode(name), DB.ExecuteScalar("SELECT MAX(LicenseSubID) FROM tblSqlLicensesSub WHERE sqlLicenseID = @id", DB.NewDBParameter("@id", id)), HttpUtility.HtmlEncode(version) });
            }
            return result;
        }

        /// <summary>addnewsoftlicense, addnewos: software or an operating system typed in (not scanned), answered as a row of the
        /// picker, which keeps it until its Add stores the chosen rows (addsoftware, addos); the software picker's script shows the
        /// second cell as the version and matches the third with the version search.</summary>
        private static JsReturnObject NewSoftware(string name, string version)
        {
            if (name == "") return ConfigActions.Failed("Fill in a name.");
            return ConfigActions.Row(HttpUtility.HtmlEncode(name), HttpUtility.HtmlEncode(version), HttpUtility.HtmlEncode(version));
        }

        /// <summary>A SQL Server license group of the given name (per server until its type is chosen), answered as the list's new row.</summary>
        private static JsReturnObject AddSqlLicense(string name)
        {
            if (name == "") return ConfigActions.Failed("Fill in a name.");
            DB.ExecuteNonQuery("INSERT INTO tblSqlLicenses (Name, LicenseType) VALUES (@name, 1)", DB.NewDBParameter("@name", name));
            return ConfigActions.Row(HttpUtility.HtmlEncode(name), DB.ExecuteScalar("SELECT MAX(LicenseID) FROM tblSqlLicenses WHERE Name = @name", DB.NewDBParameter("@name", name)));
        }

        /// <summary>An order of a license (to=os: an operating system license's, to=sql: a SQL Server license's, for its
        /// servers with type=server, else a software license's), answered as the orders table's new row.</summary>
        private static JsReturnObject AddOrder(HttpRequest request, int id)
        {
            bool sql = request["to"] == "sql", server = request["type"] == "server";
            string[] table = sql ? new[] { "tblSqlLicenseOrders", "sqllicenseID", "Licenseorderid" }
                : request["to"] == "os" ? new[] { "tblOsLicenseSubOrders", "OSLicenseID", "OSLicensesuborderid" } : new[] { "tblSqlLicenseSubOrders", "sqlLicenseID", "Licensesuborderid" };
            string[] fields = { "Orderdate:date", "Nrlicenses:number", "Priceperlicense:price" };
            var values = new List<object>();
            foreach (string[] field in fields.Select(x => x.Split(':')))
            {
                string value = request.Form[field[0]] ?? "";
                values.Add(Parse(value, field[1]));
                if (values.Last() == null) return ConfigActions.Failed("'" + value + "' is not a valid " + (field[1] == "date" ? "date" : "number") + ".");
            }
            DB.ExecuteNonQuery("INSERT INTO " + table[0] + " (" + table[1] + ", Orderdate, Nrlicenses, Priceperlicense, Ordernumber, Comments, Licensekey" + (sql ? ", serverOrder" : "")
                + ") VALUES (@id, @date, @number, @price, @ordernumber, @comments, @key" + (sql ? ", @server" : "") + ")", DB.NewDBParameter("@id", id), DB.NewDBParameter("@date", values[0]),
                DB.NewDBParameter("@number", values[1]), DB.NewDBParameter("@price", values[2]), DB.NewDBParameter("@ordernumber", request.Form["Ordernumber"] ?? ""),
                DB.NewDBParameter("@comments", request.Form["Comments"] ?? ""), DB.NewDBParameter("@key", request.Form["Licensekey"] ?? ""), DB.NewDBParameter("@server", server));
            object order = DB.ExecuteScalar("SELECT MAX(" + table[2] + ") FROM " + table[0] + " WHERE " + table[1] + " = @id", DB.NewDBParameter("@id", id));
            var cells = new List<object> { values[0] is DateTime date ? date.ToString(User.Current().DateFormat) : "", values[1], ((decimal)values[2]).ToString("N2"),
                HttpUtility.HtmlEncode(request.Form["Ordernumber"]), HttpUtility.HtmlEncode(request.Form["Comments"]) };
            if (sql) cells.Insert(0, server ? 1 : 0);
            else cells.Add(HttpUtility.HtmlEncode(request.Form["Licensekey"]));
            cells.Add(order);
            return ConfigActions.Row(cells.ToArray());
        }

        /// <summary>Saves the posted fields of an information tab; a value that can't be read answers its message and saves nothing.</summary>
        private static JsReturnObject SaveTab(HttpRequest request, string[] tab, int id)
        {
            var sets = new List<string>();
            var parameters = new List<IDbDataParameter> { DB.NewDBParameter("@id", id) };
            foreach (string[] field in tab.Skip(2).Select(x => x.Split(':')))
            {
                string value = request.Form[field[0]];
                if (value == null && field[2] != "check") continue;
                object parsed = Parse(value, field[2]);
                if (parsed == null) return ConfigActions.Failed("'" + value + "' is not a valid " + (field[2] == "date" ? "date" : "number") + ".");
                sets.Add(field[1] + " = @p" + sets.Count);
                parameters.Add(DB.NewDBParameter("@p" + (sets.Count - 1), parsed));
            }
            DB.ExecuteNonQuery("UPDATE " + tab[0] + " SET " + string.Join(", ", sets) + " WHERE " + tab[1] + " = @id", parameters.ToArray());
            return new JsReturnObject();
        }

        /// <summary>The cell of a tab's table edited in place (the one that the posted row leaves out; its new value comes as
        /// value), saved to its column and answered as the tab's new rows show it; a value that can't be read answers its message.</summary>
        private static JsReturnObject EditCell(HttpRequest request, string[] tab)
        {
            string[] field = tab.Skip(3).Select(x => x.Split(':')).First(x => request.Form[x[0]] == null);
            string value = (request.Form["value"] ?? "").Trim();
            object parsed = Parse(value, field[1]);
            if (parsed == null) return ConfigActions.Failed("'" + value + "' is not a valid " + (field[1] == "date" ? "date" : "number") + ".");
            JsReturnObject answer = ConfigActions.Update(tab[0], field[0], parsed, tab[1], request.Form[tab[2]]);
            return parsed is DateTime date ? ConfigActions.Row(date.ToString(User.Current().DateFormat)) : parsed is decimal price ? ConfigActions.Row(price.ToString("N2")) : answer;
        }

        /// <summary>A posted value as its column keeps it (an empty date is none), or null when it can't be read.</summary>
        private static object Parse(string value, string kind)
        {
            decimal number;
            DateTime date;
            switch (kind)
            {
                case "check":
                    return value == "on";
                case "price":
                case "number":
                    if (!decimal.TryParse(value, NumberStyles.Number, CultureInfo.CurrentCulture, out number)) return null;
                    return kind == "price" ? (object)number : decimal.ToInt32(number);
                case "date":
                    if (value.Trim() == "") return DBNull.Value;
                    return DateTime.TryParseExact(value.Trim(), User.Current().DateFormat, CultureInfo.InvariantCulture, DateTimeStyles.None, out date) ? (object)date : null;
                default:
                    return value;
            }
        }
    }
}
