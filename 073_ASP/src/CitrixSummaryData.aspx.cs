/*
 * Loads the data behind a virtualization summary panel for one asset, choosing what to fetch from
 * the numeric type query value. Type 71 loads a pool and, if one is found, its hosts, interfaces,
 * networks, storages and appliances, plus up to three storages the pool refers to by ID. Type 52
 * loads guests and, for a found host, its physical interfaces and storages, then fills each
 * storage's block devices and disk images. For every type, guest interfaces and block devices are
 * loaded afterwards when a guest record exists for the asset. Each field starts empty so it still
 * holds a value when its branch does not run.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using LS;
using LS.Controllers.Citrix;
using LS.Models.Citrix;

public partial class Asset_Summary_CitrixSummaryData : NoViewStatePage
{
    /// <summary>
    /// The pool lookup can replace this with null, and in that case every pool-dependent lookup is
    /// skipped.
    /// </summary>
    public CitrixPool DsPool = new CitrixPool();
    public List<CitrixHost> DsHost = new List<CitrixHost>();
    public List<CitrixGuest> DsGuest = new List<CitrixGuest>();
    public List<CitrixPhysicalInterface> DsCitrixPhysicalInterface = new List<CitrixPhysicalInterface>();
    public List<CitrixVirtualInterface> DsCitrixVirtualInterface = new List<CitrixVirtualInterface>();
    public List<CitrixNetwork> DsCitrixNetwork = new List<CitrixNetwork>();
    public CitrixStorage DsCitrixDefaultStorage = new CitrixStorage();
    public CitrixStorage DsCitrixCrashDumpStorage = new CitrixStorage();
    public CitrixStorage DsCitrixSuspendImageStorage = new CitrixStorage();
    public List<CitrixStorage> DsCitrixStorage = new List<CitrixStorage>();
    public List<CitrixVirtualBlockDevice> DsCitrixVirtualBlockDevice = new List<CitrixVirtualBlockDevice>();
    public List<CitrixAppliance> CitrixApplicances = new List<CitrixAppliance>();
    /// <summary>
    /// The raw type value from the query string; only 71 and 52 trigger type-specific loading.
    /// </summary>
    public int Type;

    protected void Page_Load(object sender, EventArgs e)
    {
        LS.User.Current().CheckRoleRedirect(LS.Enums.Permission.ReportsView);
        // Both values are parsed with int.Parse, so a missing or non-numeric value throws before
        // any data is loaded.
        var assetId = int.Parse(Request["AssetID"]);
        Type = int.Parse(Request["type"]);

        if (Type == 71)
        {
            DsPool = CitrixPoolController.GetPoolByAssetId(assetId);
            if (DsPool != null)
            {
                var poolId = DsPool.PoolId;
                DsHost = CitrixPoolController.GetHostsByPoolId(poolId, true);
                DsCitrixPhysicalInterface = CitrixPoolController.GetPhysicalInterfacesByPoolId(poolId);
                DsCitrixVirtualInterface = CitrixPoolController.GetVirtualInterfacesByPoolId(poolId);
                DsCitrixNetwork = CitrixPoolController.GetNetworksByPoolId(poolId, true);
                // Each of the three storage IDs is nullable; a null ID leaves the matching field
                // as an empty storage object.
                if (DsPool.DefaultStorageId != null)
                {
                    DsCitrixDefaultStorage = CitrixPoolController.GetStorageByStorageId((int)DsPool.DefaultStorageId);
                }
                if (DsPool.CrashDumpStorageId != null)
                {
                    DsCitrixCrashDumpStorage = CitrixPoolController.GetStorageByStorageId((int)DsPool.CrashDumpStorageId);
                }
                if (DsPool.SuspendImageStorageId != null)
                {
                    DsCitrixSuspendImageStorage = CitrixPoolController.GetStorageByStorageId((int)DsPool.SuspendImageStorageId);
                }
                DsCitrixStorage = CitrixPoolController.GetStoragesByPoolId(poolId);
                 CitrixApplicances = CitrixPoolController.GetAppliancesByPoolId(poolId);
            }
        }
        else if (Type == 52)
        {
            // Guests are loaded from the asset ID directly, whether or not the host lookup below
            // succeeds.
            DsGuest = CitrixHostController.GetGuestsByAssetId(assetId, true);
            var host = CitrixHostController.GetHostByAssetId(assetId);
            if (host != null)
            {
                var hostId = host.HostId;
                DsCitrixPhysicalInterface = CitrixHostController.GetPhysicalInterfacesByHostId(hostId);
                DsCitrixStorage = CitrixHostController.GetStoragesByHostId(hostId);
            }
            // When no host is found, this loop runs over the initial empty list and does nothing.
            foreach (var citrixStorage in DsCitrixStorage)
            {
                // Each storage is filled in place, with two lookups per storage.
                citrixStorage.CitrixPhysicalBlockDevices = CitrixHostController.GetPhysicalBlockDevicesByStorageId(citrixStorage.StorageId);
                citrixStorage.CitrixVirtualDiskImages = CitrixHostController.GetVirtualDiskImagesByStorageId(citrixStorage.StorageId);
            }
        }

        // Runs for every type, including values other than 71 and 52.
        var guest = CitrixGuestController.GetGuestByAssetId(assetId);
        if (guest != null)
        {
            DsCitrixVirtualInterface = CitrixGuestController.GetVirtualInterfaces(guest.GuestId);
            DsCitrixVirtualBlockDevice = CitrixGuestController.GetVirtualBlockDevices(guest.GuestId);
        }
    }
}
