using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web.UI.HtmlControls;
using LS.Controllers.vCenter;
using LS.DAL;
using LS.Models.vCenter;

namespace LS.Widgets
{
    /// <summary>
    /// The vCenter overview widget: each scanned vCenter (tblVmwareVcenters, its asset's name) with the ESXi hosts of its
    /// datacenters and their guests, its datastores and its networks. Its settings: which of these to show
    /// (showhosts, showguests, showstorages, shownetworks), the trees expanded at first (defaultexpanded) and the
    /// height (vcenterheight: pixels or auto).
    /// </summary>
    public static class VCenterOverview
    {
        public static void Load(object sender, EventArgs e, ref HtmlForm WidgetForm, ref List<VCenter> Centers, ref bool Showhosts, ref bool Showguests,
            ref bool Shownetworks, ref bool Showstorages, ref bool DefaultExpanded, ref string Height)
        {
            var page = (BaseControl)sender;
            WidgetForm.Action = page.FormAction;
            Func<string, bool> shown = TreeWidget.Settings(page, new[] { "showhosts", "showguests", "shownetworks", "showstorages", "defaultexpanded" }, "vcenterheight", out Height);
            Showhosts = shown("showhosts");
            Showguests = Showhosts && shown("showguests");
            Shownetworks = shown("shownetworks");
            Showstorages = shown("showstorages");
            DefaultExpanded = shown("defaultexpanded");

            var repository = new VmwareRepository();
            var centers = new VCenterController(repository);
            var hosts = new VCenterHostController(repository);
            Centers = new List<VCenter>();
            foreach (DataRow row in DB.ExecuteDataset(@"SELECT tblVmwareVcenters.VcenterID, tblVmwareVcenters.AssetID, tblAssets.AssetName FROM tblVmwareVcenters
                INNER JOIN tblAssets ON tblAssets.AssetID = tblVmwareVcenters.AssetID ORDER BY tblAssets.AssetName").Rows)
            {
                var center = new VCenter { VCenterId = Convert.ToInt32(row["VcenterID"]), AssetId = Convert.ToInt32(row["AssetID"]), Name = row["AssetName"].ToString() };
                center.Hosts = centers.GetHostsByVCenterId(center.VCenterId);
                foreach (Esxi host in center.Hosts) center.Guests[host.VmwareId] = hosts.GetGuestsByHostId(host.VmwareId, true);
                center.Datastores = centers.GetDatastoresByVCenterId(center.VCenterId);
                center.Networks = centers.GetNetworksByVCentertId(center.VCenterId).Rows.Cast<DataRow>().Select(network => network["name"].ToString()).Distinct().ToList();
                Centers.Add(center);
            }
        }
    }
}
