using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using LS.Controllers;
using LS.DAL;
using LS.Models;

namespace LS.CF
{
    /// <summary>
    /// A scanning server's options (configuration, Server options): its tsysASServers row, where the scanning service
    /// reads its settings from (cleanups, threads, proxy, events...). Each check box and text box of the page stands
    /// for the column of its id; the page posts its whole form back to save them.
    /// </summary>
    public static class DatabaseServer
    {
        /// <summary>The page's boxes whose columns have other names.</summary>
        private static readonly Dictionary<string, string> Columns = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase)
        {
            { "chkscanevwarning", "EVwarning" }, { "chkscanevinformation", "EVinfo" }, { "chkscanevsuccess", "EVsuccess" }, { "chkscanevfailure", "EVfailure" },
            { "DELSCCMCOMPDAYS", "DelSccmDataDays" }
        };

        private const string HiddenPassword = "*****";

        public static void Load(ref string serverName, ref List<ScanServer> servers, ref bool serverDown, ref bool hasCloudConfiguration)
        {
            var page = (Page)HttpContext.Current.Handler;
            servers = ScanServers();
            serverName = HttpContext.Current.Request["server"];
            if (string.IsNullOrEmpty(serverName) && servers.Count > 0) serverName = servers[0].ServerName;
            hasCloudConfiguration = new CloudConfigurationController(new CloudConfigurationRepository()).GetHasCloudConfiguration();
            DataTable table = DB.ExecuteDataset("SELECT * FROM tsysASServers WHERE Servername = @server", DB.NewDBParameter("@server", serverName ?? ""));
            if (table.Rows.Count == 0) return;
            DataRow row = table.Rows[0];
            serverDown = IsDown(row);
            List<Control> boxes = Boxes(page.Form).Where(c => table.Columns.Contains(Column(c.ID))).ToList();
            if (page.IsPostBack && HttpContext.Current.Request.Form["chkr"] != null)
            {
                string error = Save(serverName, boxes, row);
                if (error == null) return;
                HttpContext.Current.Response.Clear();
                HttpContext.Current.Response.StatusCode = 400;
                HttpContext.Current.Response.Write(error);
                HttpContext.Current.Response.End();
            }
            else
                foreach (Control box in boxes)
                {
                    object value = row[Column(box.ID)];
                    if (box is CheckBox) ((CheckBox)box).Checked = value != DBNull.Value && Convert.ToBoolean(value);
                    else ((TextBox)box).Text = box.ID == "proxyPassword" && value.ToString() != "" ? HiddenPassword : value.ToString();
                }
        }

        /// <summary>Saves the posted boxes (a text box that isn't posted stays as it is); answers what is wrong, else null.</summary>
        private static string Save(string serverName, List<Control> boxes, DataRow row)
        {
            var sets = new List<string>();
            var parameters = new List<IDbDataParameter> { DB.NewDBParameter("@server", serverName) };
            foreach (Control box in boxes)
            {
                object value;
                if (box is CheckBox) value = ((CheckBox)box).Checked;
                else
                {
                    string text = ((TextBox)box).Text.Trim();
                    if (HttpContext.Current.Request.Form[box.UniqueID] == null || box.ID == "proxyPassword" && text == HiddenPassword) continue;
                    if (text == "" && row[Column(box.ID)] == DBNull.Value) continue;   // shown empty (no value set) and left empty
                    Type type = row.Table.Columns[Column(box.ID)].DataType;
                    if (type == typeof(int) || type == typeof(long))
                    {
                        if (!int.TryParse(text, out int number)) return "The value of " + box.ID + " must be a number.";
                        value = number;
                    }
                    else value = text;
                }
                sets.Add(Column(box.ID) + " = @p" + sets.Count);
                parameters.Add(DB.NewDBParameter("@p" + (sets.Count - 1), value));
            }
            if (sets.Count > 0)
                DB.ExecuteNonQuery("UPDATE tsysASServers SET " + string.Join(", ", sets) + " WHERE Servername = @server", parameters.ToArray());
            return null;
        }

        private static string Column(string id)
        {
            return Columns.TryGetValue(id, out string column) ? column : id;
        }

        /// <summary>The check boxes and text boxes under <paramref name="parent"/>.</summary>
        private static IEnumerable<Control> Boxes(Control parent)
        {
            foreach (Control control in parent.Controls)
            {
                if ((control is CheckBox || control is TextBox) && !string.IsNullOrEmpty(control.ID)) yield return control;
                foreach (Control inner in Boxes(control)) yield return inner;
            }
        }

        /// <summary>The scanning service writes its status each minute (ServiceStatusJob): a server silent for five minutes is down.</summary>
        internal static bool IsDown(DataRow server)
        {
            return server["LastStatus"] == DBNull.Value || Convert.ToDateTime(server["LastStatus"]) < DateTime.Now.AddMinutes(-5);
        }

        internal static List<ScanServer> ScanServers()
        {
            return DB.ExecuteDataset("SELECT Servername, EnableAssetRecognition, enableWarrantyScanning FROM tsysASServers ORDER BY Servername").Rows.Cast<DataRow>()
                .Select(row => new ScanServer
                {
                    ServerName = row["Servername"].ToString(),
                    EnableAssetRecognition = Convert.ToBoolean(row["EnableAssetRecognition"]),
                    EnableWarrantyScanning = Convert.ToBoolean(row["enableWarrantyScanning"])
                }).ToList();
        }
    }
}
