using System;
using System.Data;
using System.Web;
using Newtonsoft.Json;

namespace LS.WS
{
    /// <summary>
    /// totalreport.aspx: the number of rows of the report <c>report</c> (a tsysreports query), kept as the report's Total;
    /// Status -1 where the report can't be run.
    /// </summary>
    public static class TotalReport
    {
        public static void Load(object sender, EventArgs e)
        {
            HttpContext context = HttpContext.Current;
            string report = context.Request["report"] ?? "";
            int total;
            try
            {
                total = DB.ExecuteObject(report, true).Rows.Count;
                DB.ExecuteNonQuery("UPDATE tsysreports SET Total = @total WHERE Reportquery = @report", DB.NewDBParameter("@total", total), DB.NewDBParameter("@report", report));
            }
            catch (Exception ex)
            {
                ErrorLogging.LogToFile(ex, "totalreport.aspx: " + report);
                total = -1;
            }
            context.Response.ContentType = "application/json";
            context.Response.Write(JsonConvert.SerializeObject(new { Status = total.ToString() }));
        }
    }
}
