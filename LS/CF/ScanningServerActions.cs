/*
 * Dispatches the actions of the scanning targets page in Load and, for requests that no action
 * answers, fills the data that the page's forms show. The form saves, the file uploads and the
 * domain controller save are answered only for a POST postback; other requests with those actions
 * fall through to the form data, so the form itself is drawn. The row actions (delete, enable,
 * scan now, enable all, status, delete server, warranty rescans) are answered on any request and
 * return at once, and getscantime writes plain text instead. Server picks the scanning server that
 * each action works on.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Net;
using System.Web;
using System.Web.UI;
using LS.Controllers;
using LS.Enums;
using LS.Extensions;
using LS.Models;
using LS.Models.AWS;
using LS.Models.Cloud.AzureService;
using LS.WS.Exclude;

namespace LS.CF
{
    /// <summary>
    /// The actions of the scanning targets page (ScanningServerActions.aspx): the add and edit forms of a scanning
    /// target, an exclusion and a preferred domain controller (the page's own markup, shown for a GET), what they post
    /// back, and the targets list's row actions (delete, enable, scan now, the status poll).
    /// </summary>
    public static partial class ScanningServerActions
    {
        public static void Load(object sender, EventArgs e, ref DataRow CurrentInformation, ref bool IsShowScheduleAll, ref bool IsShowScheduleRecurring,
            ref License LsLicense, ref DateTime DefaultScanDateTime, ref string DatabaseDateTime, ref DataTable assetGroups, ref DataTable AssetTypes,
            ref DataTable Reports, ref DataTable AssetExclusionReason, ref DataTable OUFilters, ref DataTable SiteFilters, ref List<Credential> AwsCredentials,
            ref List<Credential> MicrosoftCloudServiceCredentials, ref List<AwsRegion> AwsRegions, ref ResourceGroupFilter ResourceGroupFilter,
            ref ScanServer CurrentScanServer, ref DataRow CurrentDomainController)
        {
            HttpRequest request = ConfigActions.Request;
            string server = Server();
            // Both a POST and a postback are needed, so a GET with an add or edit action only
            // draws its form.
            bool posted = request.HttpMethod == "POST" && ((Page)sender).IsPostBack;
            switch (ConfigActions.Action)
            {
                case "actaddscanningtarget":
                case "actEditScanTarget":
                    // One Save serves both forms; the flag tells an edit from an add.
                    if (posted) { ConfigActions.Answer(() => ScanningTargetForms.Save(server, ConfigActions.Action == "actEditScanTarget")); return; }
                    break;
                case "acteditexclusion":
                case "frmaddexclusion":
                case "changeExclusionServers":
                    // changeExclusionServers saves with the flag set, acteditexclusion and
                    // frmaddexclusion without it.
                    if (posted) { ConfigActions.Answer(() => ExclusionForms.Save(ConfigActions.Action == "changeExclusionServers")); return; }
                    break;
                case "delExclude":
                    if (posted) { ConfigActions.Answer(ExclusionForms.Delete); return; }
                    break;
                case "AddPreferredDomainController":
                case "EditPreferredDomainController":
                    if (posted) { ConfigActions.Answer(() => SaveDomainController(server)); return; }
                    break;
                case "addscanningtext":
                    if (posted)
                    {
                        ConfigActions.Answer(() =>
                        {
                            HttpPostedFile file = request.Files["FileText"];
                            if (file == null || file.ContentLength == 0) return ConfigActions.Failed("Choose a .csv or .txt file.");
                            var answer = new JsReturnObject();
                            using (var reader = new System.IO.StreamReader(file.InputStream))
                                for (string line = reader.ReadLine(); line != null; line = reader.ReadLine())
                                    answer.AddedRows.Add(line.Split(',', ';', '\t').Select(cell => (object)cell.Trim()).ToArray());
                            return answer;
                        });
                        return;
                    }
                    break;
                case "loadimportranges":
                    if (posted) { ConfigActions.Answer(() => ImportRanges(server)); return; }
                    break;
                case "delPrefDomainController":
                    // Convert.ToInt32 turns a missing id into 0; the answer is the same however
                    // many rows were deleted.
                    ConfigActions.Answer(() => Done(DB.ExecuteNonQuery("DELETE FROM tsysDomainControllers WHERE DomainControllerID = @id", DB.NewDBParameter("@id", Convert.ToInt32(request["id"])))));
                    return;
                case "actDelScanTarget":
                    // The delete takes the row's own ScanServer where one is posted, so a target
                    // listed for another server is found; the other row actions use the chosen
                    // server.
                    ConfigActions.Answer(() => Done(Target(ScanningTargets.TypeOf(request.Form["TargetName"]), request.Form["UniqueInfo"], request.Form["ScanServer"] ?? server).Delete()));
                    return;
                case "CHKactaddscanningtarget":
                    // Enabled "1" enables the target and any other value disables it.
                    ConfigActions.Answer(() => Done(Target(ScanningTargets.TypeOf(request.Form["TargetName"]), request.Form["UniqueInfo"], server).Set("Enabled", request.Form["Enabled"] == "1")));
                    return;
                case "scantargetnow":
                    // Status shows a target whose ScanNow is set as "In scanning queue" in place
                    // of its button.
                    ConfigActions.Answer(() => Done(Target((ScanningTargetType)Convert.ToInt32(request["type"]), request["UniqueInfo"], server).Set("ScanNow", true)));
                    return;
                case "enableallscanningtargets":
                    // Every table in ScanningTarget.Tables is updated for the server;
                    // disable=disable turns all targets off, any other value on.
                    ConfigActions.Answer(() => Done(ScanningTarget.Tables.Sum(t => DB.ExecuteNonQuery("UPDATE " + t + " SET Enabled = @enabled WHERE Servername = @server",
                        DB.NewDBParameter("@enabled", request["disable"] != "disable"), DB.NewDBParameter("@server", server)))));
                    return;
                case "scanmethodsstatus":
                    ConfigActions.Answer(() => Status(server));
                    return;
                case "getscantime":
                    // Clearing the response drops what was buffered, so the caller gets only the
                    // "time,colour" text.
                    HttpContext.Current.Response.Clear();
                    HttpContext.Current.Response.Write(ScanTime(request["ipstart"], request["ipend"], request["timeout"], server));
                    return;
                case "delserver":
                    // With no server named, Server falls back to the first one, so this deletes
                    // that server.
                    ConfigActions.Answer(() => Done(DB.ExecuteNonQuery("DELETE FROM tsysASServers WHERE Servername = @server", DB.NewDBParameter("@server", server))));
                    return;
                // the server options page's warranty buttons: the failed warranties (their lookup left an error), or all, queued for the service's lookup
                case "rescanfailedwarranties":
                case "rescanallwarranties":
                    // DISTINCT queues each asset once even with several warranty rows, NOT IN
                    // skips assets already queued, and @all = 1 drops the error condition.
                    ConfigActions.Answer(() => Done(DB.ExecuteNonQuery("INSERT INTO tsysWarrantyQueue (AssetID) SELECT DISTINCT AssetID FROM tblWarranty WHERE (Error IS NOT NULL OR @all = 1) AND AssetID NOT IN (SELECT AssetID FROM tsysWarrantyQueue)",
                        DB.NewDBParameter("@all", ConfigActions.Action == "rescanallwarranties" ? 1 : 0))));
                    return;
            }

            // the data that the forms show
            LsLicense = (License)CacheController.GetFromCache(CacheItem.License);
            // The default scan time comes from the database's clock, not the web server's.
            DateTime now = Convert.ToDateTime(DB.ExecuteScalar("SELECT GETDATE()"));
            DefaultScanDateTime = now;
            // The invariant culture keeps this text the same whatever the user's culture.
            DatabaseDateTime = now.ToString("yyyy-MM-ddTHH:mm:ss", CultureInfo.InvariantCulture);
            assetGroups = DB.ExecuteDataset("SELECT AssetGroupID, AssetGroup FROM tblAssetGroups ORDER BY AssetGroup");
            AssetTypes = DB.ExecuteDataset("SELECT AssetType, AssetTypename, AssetTypeIcon16, AssetTypeIcon16 AS Icon FROM tsysAssetTypes ORDER BY AssetTypename");
            Reports = DB.ExecuteDataset("SELECT Reportquery, Reporttitle AS ReportName FROM tsysreports ORDER BY Reporttitle");
            AssetExclusionReason = DB.ExecuteDataset("SELECT AssetExclusionReasonId, AssetExclusionReasonText FROM tsysAssetExclusionReasons ORDER BY AssetExclusionReasonText");
            // Empty filter tables let a form without a target still bind its lists; an edit
            // replaces them below.
            OUFilters = Filters("OU", "");
            SiteFilters = Filters("Sitename", "");
            // The cloud credential and region lists start empty here.
            AwsCredentials = new List<Credential>();
            MicrosoftCloudServiceCredentials = new List<Credential>();
            AwsRegions = new List<AwsRegion>();
            ResourceGroupFilter = new ResourceGroupFilter();
            // Is64bit comes from the operating system that runs this page.
            CurrentScanServer = new ScanServer { ServerName = server, Is64bit = Environment.Is64BitOperatingSystem };
            if (ConfigActions.Action == "actEditScanTarget")
            {
                var type = (ScanningTargetType)Convert.ToInt32(request["type"]);
                CurrentInformation = Target(type, request["UniqueInfo"], server).Information();
                // Every schedule choice shows for IP ranges and asset collections; recurring
                // schedules also for Windows computer, AD computer path and AD user path targets.
                IsShowScheduleAll = type == ScanningTargetType.IPRange || ScanningTarget.IsAssetCollection(type);
                // The target's row has to carry OUFilters and SiteFilters; Filters splits each at
                // $ into rows.
                OUFilters = Filters("OU", CurrentInformation["OUFilters"].ToString());
                SiteFilters = Filters("Sitename", CurrentInformation["SiteFilters"].ToString());
                IsShowScheduleRecurring = IsShowScheduleAll || type == ScanningTargetType.WindowsComputer || type == ScanningTargetType.ADComputerPath || type == ScanningTargetType.ADUserPath;
            }
            // CurrentDomainController is null when the id matches no row.
            if (ConfigActions.Action == "EditPreferredDomainController")
                CurrentDomainController = DB.ExecuteDataset("SELECT DomainControllerID, DomainNetbios, DomainControllerDns FROM tsysDomainControllers WHERE DomainControllerID = @id",
                    DB.NewDBParameter("@id", Convert.ToInt32(request["id"]))).Rows.Cast<DataRow>().FirstOrDefault();
        }

        /// <summary>The scanning server that the action is for (Servername, ScanServer, server or scanningserver), else the first one.</summary>
        internal static string Server()
        {
            // The first of the four names present wins, e.g. Servername over server; an unknown
            // name gives the first server, and no servers at all give "".
            HttpRequest request = ConfigActions.Request;
            return ScanningMethods.Server(DB.ExecuteDataset("SELECT Servername FROM tsysASServers ORDER BY Servername"),
                request["Servername"] ?? request["ScanServer"] ?? request["server"] ?? request["scanningserver"]);
        }

        /// <summary>The scanning target of the kind that a row of the targets list names by its UniqueInfo.</summary>
        private static ScanningTarget Target(ScanningTargetType type, string uniqueInfo, string server)
        {
            // The UniqueInfo that a row sends is HTML-decoded before it identifies the target; a
            // missing value becomes "".
            return new ScanningTarget(type, HttpUtility.HtmlDecode(uniqueInfo ?? ""), server);
        }

        /// <summary>
        /// Answers an empty JsReturnObject whatever the count of changed rows.
        /// </summary>
        private static JsReturnObject Done(int changed)
        {
            return new JsReturnObject();
        }

        private static JsReturnObject SaveDomainController(string server)
        {
            HttpRequest request = ConfigActions.Request;
            // Each field is read under either of two form names and trimmed; both must end up
            // non-empty.
            string dns = (request.Form["DomainControllerDns"] ?? request.Form["dns"] ?? "").Trim();
            string netbios = (request.Form["DomainNetbios"] ?? request.Form["netbios"] ?? "").Trim();
            if (dns == "" || netbios == "") return ConfigActions.Failed("Fill in the domain controller and the domain's NetBIOS name.");
            if (ConfigActions.Action == "EditPreferredDomainController")
                DB.ExecuteNonQuery("UPDATE tsysDomainControllers SET DomainControllerDns = @dns, DomainNetbios = @netbios WHERE DomainControllerID = @id",
                    DB.NewDBParameter("@dns", dns), DB.NewDBParameter("@netbios", netbios), DB.NewDBParameter("@id", Convert.ToInt32(request["id"])));
            else
                DB.ExecuteNonQuery("INSERT INTO tsysDomainControllers (Servername, DomainNetbios, DomainControllerDns) VALUES (@server, @netbios, @dns)",
                    DB.NewDBParameter("@server", server), DB.NewDBParameter("@netbios", netbios), DB.NewDBParameter("@dns", dns));
            // An edit answers the id and the new cells; an add reads its new id as the highest
            // DomainControllerID after the insert.
            if (ConfigActions.Action == "EditPreferredDomainController") return ConfigActions.Row(request["id"], HttpUtility.HtmlEncode(dns), HttpUtility.HtmlEncode(netbios));
            // a new row of the list as the page draws it (the list's script puts the icon before it): its edit and delete links too
            return ConfigActions.Row(DB.ExecuteScalar("SELECT MAX(DomainControllerID) FROM tsysDomainControllers"), HttpUtility.HtmlEncode(dns), HttpUtility.HtmlEncode(netbios),
                "<a href=\"#\" class=\"editPrefDomainController\"><img src=\"" + General.PathPrefix() + "images/edit.png\" width=\"16\" height=\"16\" /></a>",
                "<a href=\"#\" rel=\"delPrefDomainController\" class=\"table-action-deletelink\"><img src=\"" + General.PathPrefix() + "images/delete16.png\" width=\"16\" height=\"16\" /></a>");
        }

        /// <summary>
        /// The scan state of each target of the server, that the targets page polls: its kind, its UniqueInfo cell, its
        /// scan-now cell, its last scan and its error.
        /// </summary>
        private static JsReturnObject Status(string server)
        {
            var answer = new JsReturnObject();
            // Last scan times use the user's date format followed by a 24-hour time.
            string format = User.Current().DateFormat + " HH:mm";
            foreach (DataRow row in ScanningTargets.List(server).Rows)
            {
                var type = (ScanningTargetType)(int)row["Targettype"];
                // The link carries this form of UniqueInfo URL-encoded, while the shown cell uses
                // the true form, HTML-encoded; a disabled target's Scan now button is marked
                // disabled, and a NULL LastScanned shows as "".
                string id = ScanningTarget.UniqueInfo(row, false);
                answer.AddedRows.Add(new object[]
                {
                    ((int)type).ToString(), HttpUtility.HtmlEncode(ScanningTarget.UniqueInfo(row, true)),
                    (bool)row["ScanNow"] ? "<span class=\"lastScan\">In scanning queue</span>"
                        : "<a class=\"btn scannow scanbtn\" href=\"" + General.PathPrefix() + "Scanning/ScanningMethods/ScanningServerActions.aspx?action=scantargetnow&amp;type=" + (int)type
                          + "&amp;UniqueInfo=" + HttpUtility.UrlEncode(id) + "&amp;Servername=" + HttpUtility.UrlEncode(server) + "\"" + ((bool)row["Enabled"] ? "" : " disabled='disabled'")
                          + "><img src=\"" + General.PathPrefix() + "images/scannow.png\" width=\"10\" height=\"10\" />Scan now</a>",
                    row["LastScanned"] == DBNull.Value ? "" : ((DateTime)row["LastScanned"]).ToString(format), HttpUtility.HtmlEncode(row["ErrorText"].ToString())
                });
            }
            return answer;
        }

        /// <summary>
        /// The time that scanning an IP range takes at the least (each address waits the ping timeout, the server's
        /// IPScanThreads at a time), and its colour: red where it takes longer than a day.
        /// </summary>
        internal static string ScanTime(string start, string end, string timeout, string server)
        {
            // A negative count or a non-numeric timeout answers "," with an empty time and colour.
            long count = IpRange.Count(start, end);
            int threads = Convert.ToInt32(DB.ExecuteScalar("SELECT IPScanThreads FROM tsysASServers WHERE Servername = @server", DB.NewDBParameter("@server", server)) ?? 1);
            int seconds;
            if (count < 0 || !int.TryParse(timeout, out seconds)) return ",";
            // E.g. 65536 addresses at 2 seconds with 16 threads take 8192 s, shown as 0 days 2
            // hours 16 minutes 32 seconds in black; Math.Max keeps a threads value of 0 from
            // dividing by zero, and red needs strictly more than one day.
            TimeSpan time = TimeSpan.FromSeconds((double)count * seconds / Math.Max(1, threads));
            return string.Format("{0} days {1} hours {2} minutes {3} second(s)", time.Days, time.Hours, time.Minutes, time.Seconds) + "," + (time > TimeSpan.FromDays(1) ? "#FF0000" : "#000000");
        }

        /// <summary>
        /// The IP ranges of an uploaded CSV file (loadimportranges): a line each, start and end address and a description,
        /// split by commas or semicolons; each range is scanned every day at the time it is imported, as the add form proposes.
        /// </summary>
        private static JsReturnObject ImportRanges(string server)
        {
            HttpPostedFile file = ConfigActions.Request.Files["FileUpload"];
            if (file == null || file.ContentLength == 0) return ConfigActions.Failed("Choose a CSV file to import.");
            DateTime now = Convert.ToDateTime(DB.ExecuteScalar("SELECT GETDATE()"));
            var errors = new List<string>();
            int imported = 0, line = 0;
            using (var reader = new System.IO.StreamReader(file.InputStream))
                for (string text = reader.ReadLine(); text != null; text = reader.ReadLine())
                {
                    string[] cells = text.Split(',', ';').Select(c => c.Trim().Trim('"')).ToArray();
                    line++;
                    // Lines with fewer than two cells or an unreadable range are skipped, and
                    // reported unless blank or the first line, which may be a header.
                    if (cells.Length < 2 || IpRange.Count(cells[0], cells[1]) < 0)
                    {
                        if (text.Trim() != "" && line > 1) errors.Add("line " + line + ": " + HttpUtility.HtmlEncode(text));
                        continue;
                    }
                    // All seven days are switched on at the import time, and pinged addresses are
                    // saved.
                    DB.ExecuteNonQuery(@"INSERT INTO tsysIPScanRanges (Servername, Ipstart, Ipend, Description, SavePingedIP, Day1, Day1Time, Day2, Day2Time, Day3, Day3Time,
                        Day4, Day4Time, Day5, Day5Time, Day6, Day6Time, Day7, Day7Time) VALUES (@server, @start, @end, @description, 1, 1, @time, 1, @time, 1, @time, 1, @time,
                        1, @time, 1, @time, 1, @time)", DB.NewDBParameter("@server", server), DB.NewDBParameter("@start", cells[0]), DB.NewDBParameter("@end", cells[1]),
                        DB.NewDBParameter("@description", cells.Length > 2 ? cells[2] : ""), DB.NewDBParameter("@time", now));
                    imported++;
                }
            // Error is set only when nothing was imported; the message counts the imported ranges
            // and lists the lines that were skipped.
            return new JsReturnObject { Error = imported == 0, Emsg = " " + imported + " IP range(s) imported." + (errors.Count > 0 ? "<br/>Not imported: " + string.Join("<br/>", errors) : "") };
        }

        /// <summary>The test id (data-cy) of an authentication choice of the Microsoft cloud service credential.</summary>
        public static string GetDataCyValue(AuthenticationType type)
        {
            // The enum name in lower case, e.g. a member Abc gives "authentication-abc".
            return "authentication-" + type.ToString().ToLowerInvariant();
        }
    }
}
