using System;
using System.Data;
using LS.WS.Exclude;

namespace LS.CF
{
    /// <summary>
    /// A setting of the configuration start page saved as it is switched (action=update; the box's
    /// description names it: the weekly update check, tsysConfig.CheckUpdates), and the scanning servers.
    /// </summary>
    public static class UpdateConfig
    {
        public static void Load(ref DataTable scanservers, ref bool multipleServers, ref bool customReports)
        {
            scanservers = DB.ExecuteDataset("SELECT Servername FROM tsysASServers ORDER BY Servername");
            multipleServers = scanservers.Rows.Count > 1;
            if (ConfigActions.Action != "update") return;
            string description = ConfigActions.Request["description"] ?? "";
            string value = ConfigActions.Request["value"];
            ConfigActions.Answer(() =>
            {
                if (description != "Automatically check for updates once a week") return ConfigActions.Failed("Unknown setting: " + description);
                DB.ExecuteNonQuery("UPDATE tsysConfig SET CheckUpdates = @value", DB.NewDBParameter("@value", string.Equals(value, "true", StringComparison.OrdinalIgnoreCase)));
                return new JsReturnObject();
            });
        }
    }
}
