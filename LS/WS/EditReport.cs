using System;
using System.Data;
using System.Text.RegularExpressions;
using System.Web;
using LS.Models.ViewModels;
using LS.WS.Exclude;

namespace LS.WS
{
    /// <summary>
    /// The report editor (~/Report/editreport.aspx?det=) and its actions (Report/EditReportActions.aspx). A report is a row
    /// of tsysreports (its query's name and title) whose query stands in tsysDBObjects, where the report pages read it.
    /// </summary>
    public static class EditReport
    {
        /// <summary>The query of a new report ("Default SQL"): the assets.</summary>
        public const string DefaultSql = "Select Top 1000000 tblAssets.AssetID, tblAssets.AssetName, tblAssets.Domain, tblAssets.IPAddress, tblAssets.Lastseen From tblAssets Order By tblAssets.AssetName";

        public static EditReportViewModel Load(HttpRequest request)
        {
            User user = User.Current();
            var model = new EditReportViewModel
            {
                QbId = user.AqbIdStore.NewAqbId() ?? "",
                DefaultSql = DefaultSql,
                PrevLink = request.UrlReferrer != null ? request.UrlReferrer.ToString() : General.PathPrefix() + "Report/report.aspx?det=all"
            };
            DataTable report = DB.ExecuteDataset("SELECT tsysreports.Reporttitle, tsysDBObjects.Query, tsysreports.LastSaved, tsysreports.LastSavedBy FROM tsysreports"
                + " INNER JOIN tsysDBObjects ON tsysDBObjects.DBObjName = tsysreports.Reportquery WHERE tsysreports.Reportquery = @det", DB.NewDBParameter("@det", request["det"] ?? ""));
            if (report.Rows.Count > 0)
            {
                DataRow row = report.Rows[0];
                model.ReportTitle = row["Reporttitle"].ToString();
                model.ReportSql = row["Query"].ToString();
                model.LastSaved = row["LastSaved"] is DateTime saved ? saved.ToString(user.DateTimeFormat) : "";
                model.LastSavedBy = row["LastSavedBy"].ToString();
            }
            return model;
        }

        /// <summary>
        /// The editor's actions: isacceptedtitle, testquery and savereport (<paramref name="sql"/>: the query that the page's
        /// query builder holds), checkaqbavailability (how many editors the user may still open) and freeaqb.
        /// </summary>
        public static JsReturnObject Actions(HttpRequest request, string sql)
        {
            var result = new JsReturnObject { Action = request["action"] ?? "" };
            AqbIdStore store = User.Current().AqbIdStore;
            switch (result.Action)
            {
                case "isacceptedtitle":
                    result.Emsg = TitleError(request["title"]);
                    break;
                case "testquery":
                    result.Emsg = QueryError(sql);
                    break;
                case "savereport":
                    string title = Uri.UnescapeDataString(request["title"] ?? "");
                    result.Emsg = TitleError(title) ?? QueryError(sql) ?? Save(Uri.UnescapeDataString(request["det"] ?? ""), title, sql, result);
                    break;
                case "checkaqbavailability":
                    result.ReturnValue = store.FreeAqbIds().ToString();
                    break;
                case "freeaqb":
                    store.FreeAqbId(request["aqbid"]);
                    break;
            }
            result.Error = result.Emsg != null;
            result.Emsg = result.Emsg ?? (result.Action == "savereport" ? "Report saved." : "");
            return result;
        }

        private static string TitleError(string title)
        {
            return string.IsNullOrWhiteSpace(title) ? "Please enter a title before running/saving the report." : null;
        }

        /// <summary>The database's error for the query, or null when it runs; a report's query only reads.</summary>
        private static string QueryError(string sql)
        {
            if (string.IsNullOrWhiteSpace(sql)) return "Query not filled in.";
            // the query builder takes a SELECT statement only
            if (!Regex.IsMatch(sql, @"^\s*(select|with)\b", RegexOptions.IgnoreCase)) return "A report's query must be a SELECT statement.";
            try
            {
                DB.ExecuteDataset(sql);
                return null;
            }
            catch (Exception ex)
            {
                return ex.Message;
            }
        }

        /// <summary>Saves the report (a new one when <paramref name="det"/> is empty); null, or the error.</summary>
        private static string Save(string det, string title, string sql, JsReturnObject result)
        {
            User user = User.Current();
            DateTime now = DateTime.Now;
            string by = user.Displayname != "" ? user.Displayname : user.UserName;
            if (det == "")
            {
                det = "report" + Guid.NewGuid().ToString("N");
                DB.ExecuteNonQuery("INSERT INTO tsysDBObjects (DBObjName, Query) VALUES (@det, @sql)", DB.NewDBParameter("@det", det), DB.NewDBParameter("@sql", sql));
                DB.ExecuteNonQuery("INSERT INTO tsysreports (Reportquery, Reporttitle, Total, LastSaved, LastSavedBy) VALUES (@det, @title, 0, @now, @by)",
                    DB.NewDBParameter("@det", det), DB.NewDBParameter("@title", title), DB.NewDBParameter("@now", now), DB.NewDBParameter("@by", by));
            }
            else if (DB.ExecuteNonQuery("UPDATE tsysreports SET Reporttitle = @title, LastSaved = @now, LastSavedBy = @by WHERE Reportquery = @det",
                DB.NewDBParameter("@title", title), DB.NewDBParameter("@now", now), DB.NewDBParameter("@by", by), DB.NewDBParameter("@det", det)) == 0)
            {
                return "The report no longer exists.";
            }
            else
            {
                DB.ExecuteNonQuery("UPDATE tsysDBObjects SET Query = @sql WHERE DBObjName = @det", DB.NewDBParameter("@sql", sql), DB.NewDBParameter("@det", det));
            }
            result.ReturnValues = new { Det = det, Title = HttpUtility.UrlEncode(title), LastSaved = now.ToString(user.DateTimeFormat), LastSavedBy = by };
            return null;
        }
    }
}
