/*
 * Lists the most recently synced ActiveSync devices. It reuses ExchangeOverview.Setting to save or
 * load both the domain filter and the device count. It then runs one TOP query joined to the
 * server's asset name and maps each row to a device model.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web.UI.HtmlControls;
using LS.Models.Exchange;

namespace LS.Widgets
{
    /// <summary>The ActiveSync widget: the devices that synced last (TopDevices of them, 10 by default), of the mailbox domain of its settings.</summary>
    public static class ExchangeRecentActiveSync
    {
        public static void Load(object sender, EventArgs e, ref HtmlForm WidgetForm, ref string DomainFilter, ref int TopDevices, ref List<ExchangeActiveSyncDevice> LastSyncDevices)
        {
            var page = (BaseControl)sender;
            // The second name makes Setting store the posted "topdevices" value next to the
            // domain.
            DomainFilter = ExchangeOverview.Setting(page, ref WidgetForm, "domainfilter", "topdevices");
            int top;
            // Missing, non-numeric, zero or negative values fall back to 10; for example "25"
            // gives 25 and "0" gives 10.
            TopDevices = page.State != null && int.TryParse((string)page.State.Element("topdevices"), out top) && top > 0 ? top : 10;
            // TopDevices is a positive int by this point, so it goes straight into TOP. Sorting by
            // LastSuccessSync descending puts the newest syncs first, and the domain test works as
            // in the overview. A null AssetID stays null, and a missing sync time becomes
            // DateTime.MinValue.
            LastSyncDevices = DB.ExecuteDataset("SELECT TOP " + TopDevices + @" tblExchangeActiveSyncDevice.*, tblAssets.AssetName AS ServerName FROM tblExchangeActiveSyncDevice
                INNER JOIN tblAssets ON tblAssets.AssetID = tblExchangeActiveSyncDevice.ServerAssetID
                WHERE @domain = '' OR tblExchangeActiveSyncDevice.Mailbox LIKE @like ORDER BY tblExchangeActiveSyncDevice.LastSuccessSync DESC",
                DB.NewDBParameter("@domain", DomainFilter), DB.NewDBParameter("@like", "%@" + DomainFilter)).Rows.Cast<DataRow>()
                .Select(row => new ExchangeActiveSyncDevice
                {
                    AssetId = row["AssetID"] == DBNull.Value ? (int?)null : Convert.ToInt32(row["AssetID"]),
                    ServerAssetId = Convert.ToInt32(row["ServerAssetID"]),
                    ExchangeServer = row["ServerName"].ToString(),
                    Mailbox = row["Mailbox"].ToString(),
                    DeviceFriendlyName = row["DeviceFriendlyName"].ToString(),
                    DeviceModel = row["DeviceModel"].ToString(),
                    DeviceOs = row["DeviceOs"].ToString(),
                    ClientType = row["ClientType"].ToString(),
                    DeviceAccessState = row["DeviceAccessState"].ToString(),
                    FirstSyncTime = row["FirstSyncTime"] as DateTime? ?? DateTime.MinValue,
                    LastSuccessSync = row["LastSuccessSync"] as DateTime? ?? DateTime.MinValue
                }).ToList();
        }
    }
}
