using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web;
using LS.WS.Exclude;
using Newtonsoft.Json;

namespace LS.CF
{
    public static partial class Emailactions
    {
        /// <summary>gettimeschedules: the time schedules (the deployment schedules, tsysPackageSchedules) that a mailed report can
        /// be given, a page at a time for the dialog's table (sEcho, iDisplayStart, iDisplayLength, sSearch_1 on the name).</summary>
        private static string TimeSchedules(HttpRequest request)
        {
            string search = request["sSearch_1"] ?? "";
            List<DataRow> rows = DB.ExecuteDataset("SELECT ScheduleID, ScheduleName FROM tsysPackageSchedules ORDER BY ScheduleName").Rows.Cast<DataRow>()
                .Where(row => row["ScheduleName"].ToString().IndexOf(search, StringComparison.OrdinalIgnoreCase) >= 0).ToList();
            int.TryParse(request["iDisplayStart"], out int start);
            if (!int.TryParse(request["iDisplayLength"], out int length) || length <= 0) length = rows.Count;
            return JsonConvert.SerializeObject(new Dictionary<string, object>
            {
                { "sEcho", Convert.ToInt32(request["sEcho"] ?? "0") },
                { "iTotalRecords", rows.Count },
                { "iTotalDisplayRecords", rows.Count },
                { "aaData", rows.Skip(start).Take(length).Select(row => new Dictionary<string, object>
                    {
                        { "DT_RowId", "timeschedule_" + row["ScheduleID"] },
                        { "0", "<input type=\"checkbox\" class=\"chksoft\" />" },
                        { "1", HttpUtility.HtmlEncode(row["ScheduleName"]) }
                    }).ToList() }
            });
        }

        /// <summary>addalerttimeschedules: the time schedules (their ids, 0 for none) on which a mailed report is sent, in place of its earlier ones.</summary>
        private static JsReturnObject SetTimeSchedules(string reportquery, string selected)
        {
            DB.ExecuteNonQuery("DELETE FROM tsysReportSchedules WHERE AlertId = @report", DB.NewDBParameter("@report", reportquery));
            foreach (string id in selected.Split(',').Where(x => x.Trim() != "" && x.Trim() != "0"))
                DB.ExecuteNonQuery("INSERT INTO tsysReportSchedules (AlertId, ScheduleName) SELECT @report, ScheduleName FROM tsysPackageSchedules WHERE ScheduleID = @id",
                    DB.NewDBParameter("@report", reportquery), DB.NewDBParameter("@id", int.Parse(id)));
            return new JsReturnObject();
        }
    }
}
