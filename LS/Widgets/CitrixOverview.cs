/*
 * Builds the Citrix overview widget's data. The display flags and the height come from
 * TreeWidget.Settings. Then, for every pool that has an asset, the code loads its hosts with their
 * guests, its networks, storages, virtual disk images and templates, using queries per pool, per
 * host and per storage. Last, it loads the hosts whose pool is not among those pools.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web.UI.HtmlControls;
using LS.Controllers.Citrix;
using LS.DAL;
using LS.Models.Citrix;

namespace LS.Widgets
{
    /// <summary>
    /// The Citrix overview widget: each scanned XenServer pool (tblCitrixPool with its asset) with its hosts and their
    /// guests, its networks, storages (a host's own or shared), virtual disk images and templates, and the hosts whose
    /// pool was not scanned. Its settings: which of these to show (showhosts, showguests, shownetworks, showstorages,
    /// showvdi, showtemplates), the trees expanded at first (defaultexpanded) and the height (citrixheight: pixels or auto).
    /// </summary>
    public static class CitrixOverview
    {
        /// <summary>
        /// The setting names passed to TreeWidget.Settings; each flag in Load is set by its name,
        /// so the order of the ref parameters does not matter.
        /// </summary>
        private static readonly string[] Settings = { "showhosts", "showguests", "shownetworks", "showstorages", "showvdi", "showtemplates", "defaultexpanded" };

        public static void Load(object sender, EventArgs e, ref HtmlForm WidgetForm, ref List<CitrixPool> Pools, ref List<CitrixHost> HostsWithNoPool,
            ref bool Showhosts, ref bool Showguests, ref bool Showstorages, ref bool Shownetworks, ref bool Showvdi, ref bool Showtemplates,
            ref bool DefaultExpanded, ref string Height)
        {
            var page = (BaseControl)sender;
            WidgetForm.Action = page.FormAction;
            Func<string, bool> shown = TreeWidget.Settings(page, Settings, "citrixheight", out Height);
            Showhosts = shown("showhosts");
            Showguests = shown("showguests");
            Shownetworks = shown("shownetworks");
            Showstorages = shown("showstorages");
            Showvdi = shown("showvdi");
            Showtemplates = shown("showtemplates");
            DefaultExpanded = shown("defaultexpanded");

            var repository = new CitrixRepository();
            Pools = new List<CitrixPool>();
            // The inner join keeps only pools with a matching asset, so a pool without one is left
            // out of Pools.
            foreach (DataRow row in DB.ExecuteDataset(@"SELECT tblCitrixPool.PoolID, tblCitrixPool.AssetID, tblAssets.AssetName FROM tblCitrixPool
                INNER JOIN tblAssets ON tblAssets.AssetID = tblCitrixPool.AssetID ORDER BY tblAssets.AssetName").Rows)
            {
                int poolId = Convert.ToInt32(row["PoolID"]);
                var pool = new CitrixPool { PoolId = poolId, AssetId = Convert.ToInt32(row["AssetID"]), Name = row["AssetName"].ToString() };
                // A host's display name falls back to its Hostname when Name is empty, and a host
                // with AssetId 0 gets an empty guest list instead of a lookup.
                foreach (CitrixHost host in CitrixPoolController.GetHostsByPoolId(poolId, true))
                    pool.Hosts.Add(new CitrixPool.CitrixHost
                    {
                        HostId = host.HostId,
                        AssetId = host.AssetId,
                        Name = string.IsNullOrEmpty(host.Name) ? host.Hostname : host.Name,
                        Guests = host.AssetId == 0 ? new List<CitrixGuest>() : CitrixHostController.GetGuestsByAssetId(host.AssetId, true)
                    });
                pool.Networks = CitrixPoolController.GetNetworksByPoolId(poolId, true);
                // This takes the storages of the pool itself together with those of any of its
                // hosts; a storage matching both conditions is still one row.
                pool.Storages = RowMapper.MapAll<CitrixStorage>(DB.ExecuteDataset("SELECT * FROM tblCitrixStorage WHERE PoolID = @id OR HostID IN (SELECT HostID FROM tblCitrixHost WHERE PoolID = @id) ORDER BY Name",
                    DB.NewDBParameter("@id", poolId)));
                // Disk images are gathered storage by storage, so they follow the storages' name
                // order.
                foreach (CitrixStorage storage in pool.Storages)
                    pool.VirtualDiskImages.AddRange(RowMapper.MapAll<CitrixVirtualDiskImage>(repository.GetVirtualDiskImagesByStorageId(storage.StorageId)));
                pool.Templates = RowMapper.MapAll<CitrixTemplate>(DB.ExecuteDataset("SELECT Name, Description FROM tblCitrixPoolTemplate WHERE PoolID = @id ORDER BY Name", DB.NewDBParameter("@id", poolId)));
                Pools.Add(pool);
            }
            // This picks the hosts whose PoolID is not that of a pool with an asset, which are
            // exactly the pools missing from Pools. Hostname comes from the asset and is null for
            // a host without one. A host whose PoolID is NULL fails the NOT IN test under SQL's
            // three-valued logic and is not listed.
            HostsWithNoPool = RowMapper.MapAll<CitrixHost>(DB.ExecuteDataset(@"SELECT tblCitrixHost.*, tblAssets.AssetName AS Hostname FROM tblCitrixHost
                LEFT OUTER JOIN tblAssets ON tblAssets.AssetID = tblCitrixHost.AssetID
                WHERE tblCitrixHost.PoolID NOT IN (SELECT PoolID FROM tblCitrixPool WHERE AssetID IS NOT NULL) ORDER BY tblCitrixHost.Name"));
        }
    }
}
