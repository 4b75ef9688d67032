/*
 * Loads VMware data for an asset summary page into public fields that the page's markup reads.
 * Page_Load first checks the ViewAsset permission and parses AssetID and type from the request. If
 * an ESXi host name is given, it loads the guest's networks and snapshots. It then loads
 * host-level data for type 18 or vCenter-level data for type 69. In both of those cases,
 * FillVmwareSharedDatastoresProperty tags each datastore with the other assets that share it. List
 * fields start empty, so markup can iterate them when nothing was loaded, while the single-object
 * fields stay null.
 */
using System;
using System.Data;
using LS.Models.vCenter;
using LS.Controllers.vCenter;
using System.Collections.Generic;
using System.Linq;
using LS.DAL;
using System.Data.SqlClient;

public class Asset_Summary_VmwareSummaryData : LS.NoViewStatePage, System.Web.SessionState.IRequiresSessionState
{
    protected void Page_Load(object sender, EventArgs e)
    {
        // The permission check runs before any request parsing or data access.
        LS.User.Current().CheckRoleRedirect(LS.Enums.Permission.ViewAsset);

        // int.Parse throws when AssetID or type is missing or not a whole number, so a malformed
        // request fails here instead of loading anything.
        int assetId = int.Parse(Request["AssetID"]);
        this.Type = int.Parse(Request["type"]);

        // Esxi info
        if (!string.IsNullOrEmpty(Request["esxihostname"]))
        {
            VCenterGuestController guestController = new VCenterGuestController(new VmwareRepository());
            VirtualMachine guest = guestController.GetGuestByAssetId(assetId);
            // When no guest matches the asset, the guest network and snapshot lists keep their
            // empty initial values.
            if(guest != null)
            {
                DsGuestNetwork = guestController.GetNetworksByGuestId(guest.GuestId);
                DsGuestSnapshot = guestController.GetSnaphostsByGuestId(guest.GuestId);
            }
        }

        // Type 18 is handled as an ESXi host and type 69 as a vCenter; any other type loads only
        // the optional guest data above.
        if (Type == 18)
        {
            VCenterHostController hostController = new VCenterHostController(new VmwareRepository());
            VCenterHostClusterController clusterController = new VCenterHostClusterController(new VmwareRepository());
            VCenterDataCenterController dataCenterController = new VCenterDataCenterController(new VmwareRepository());

            VmwareHost = hostController.GetHostByAssetId(assetId);


            if(VmwareHost != null)
            {
                // The cluster and datacenter are fetched only for positive, non-null IDs, so an ID
                // of 0 or null leaves the field null instead of querying.
                VmwareHostCluster = VmwareHost.EsxiClusterId != null && VmwareHost.EsxiClusterId > 0 ? clusterController.GetClusterByClusterId((int)VmwareHost.EsxiClusterId) : null;
                VmwareDataCenter = VmwareHost.DatacenterId != null && VmwareHost.DatacenterId > 0 ? dataCenterController.GetDataCenterByDataCenterId((int)VmwareHost.DatacenterId) : null;

                VmwareGuests = hostController.GetGuestsByHostId(VmwareHost.VmwareId, true);
                VmwareDatastores = hostController.GetDatastoresByHostId(VmwareHost.VmwareId, true);
                DsVmwareNetwork = hostController.GetDbNetworksByHostId(VmwareHost.VmwareId);

                // This table lists datastore-key and asset pairs that occur more than once; the
                // shared datastores are found from it.
                DataTable allSharedDataStore = hostController.GetDuplicateDataStoreIdAssetIdCombination();

                // The fill step is skipped for a null or empty table, so each datastore keeps
                // whatever shared-asset entries the controller returned.
                if (allSharedDataStore != null && allSharedDataStore.Rows.Count > 0)
                {
                    FillVmwareSharedDatastoresProperty(VmwareDatastores, allSharedDataStore, assetId);
                }
            }
        }
        else if(Type == 69) // VCenter
        {
            VCenterController vcenterController = new VCenterController(new VmwareRepository());
            VmwareProductInfo = vcenterController.GetCenterProductInfoByAssetId(assetId);

            if(VmwareProductInfo != null)
            {
                VmwareDatacenters = vcenterController.GetDataCentersByVCenterId(VmwareProductInfo.VCenterID, true);
                VmwareHostClusters = vcenterController.GetHostClustersByVCenterId(VmwareProductInfo.VCenterID);
                VmwareDatastoreClusters = vcenterController.GetDatastoreClustersByVCenterId(VmwareProductInfo.VCenterID);
                VmwareHosts = vcenterController.GetHostsByVCenterId(VmwareProductInfo.VCenterID);
                VmwareDatastores = vcenterController.GetDatastoresByVCenterId(VmwareProductInfo.VCenterID);
                DsVmwareNetwork = vcenterController.GetNetworksByVCentertId(VmwareProductInfo.VCenterID);

                DataTable allSharedDataStore = vcenterController.GetDuplicateDataStoreIdAssetIdCombination();

                if (allSharedDataStore != null && allSharedDataStore.Rows.Count > 0)
                {
                    // Passing 0 means no asset is excluded, so every asset sharing a datastore is
                    // listed (unless some asset had ID 0).
                    FillVmwareSharedDatastoresProperty(VmwareDatastores, allSharedDataStore, 0);
                }
            }
        }
    }


    /// <summary>
    /// Filling vmware shared datastore's property with assetId, name
    /// </summary>
    /// <param name="vmwareDatastores">all datastores of host or vcenter</param>
    /// <param name="allSharedDatastores">All shared datastore(asset-datastore combination) for Vcenter or Host</param>
    /// <param name="assetId">Vmware Host-AssetId</param>
    private static void FillVmwareSharedDatastoresProperty(List<Datastore> vmwareDatastores, DataTable allSharedDatastores, int assetId = 0)
    {
        // Every datastore's shared-asset map is cleared first, including datastores that match no
        // row, so no stale entries remain.
        foreach (Datastore datastore in vmwareDatastores)
        {
            // Clear all the old shared datastores value
            datastore.SharedDatastoresAssetInfo.Clear();

            // Fill the shared datastore assetId, name
            if (allSharedDatastores.AsEnumerable().Any(x => x["InternalKey"].ToString().Equals(datastore.InternalKey, StringComparison.InvariantCultureIgnoreCase)))
            {
                // Rows match on InternalKey, ignoring case, and the current asset is dropped. For
                // example, with rows (ds-1, 5), (DS-1, 7) and (ds-1, 5) and assetId 5, only asset
                // 7 remains; with assetId 0, assets 5 and 7 both remain.
                List<DataRow> allRelatedAssets = allSharedDatastores.AsEnumerable().Where(x => x["InternalKey"].ToString().Equals(datastore.InternalKey, StringComparison.InvariantCultureIgnoreCase) && int.Parse(x["AssetID"].ToString()) != assetId).ToList();

                foreach (DataRow relatedAsset in allRelatedAssets)
                {
                    // ContainsKey stops duplicate rows for the same asset from causing Add to
                    // throw. The direct (int) cast needs AssetID to be stored as an int, unlike
                    // the parse in the filter above.
                    if (!datastore.SharedDatastoresAssetInfo.ContainsKey((int)relatedAsset["AssetID"]))
                        datastore.SharedDatastoresAssetInfo.Add((int)relatedAsset["AssetID"], relatedAsset["AssetName"].ToString());
                }
            }
        }
    }

    /// <summary>
    /// These public lists start empty so the markup sees an empty list, not null, when a branch of
    /// Page_Load does not run.
    /// </summary>
    public List<VmwareGuestNetwork> DsGuestNetwork = new List<VmwareGuestNetwork>();
    public List<Snapshot> DsGuestSnapshot = new List<Snapshot>();
    public List<VirtualMachine> VmwareGuests = new List<VirtualMachine>();
    public List<Datastore> VmwareDatastores = new List<Datastore>();
    public DataTable DsVmwareNetwork = new DataTable();
    public List<DataCenter> VmwareDatacenters = new List<DataCenter>();
    public List<EsxiCluster> VmwareHostClusters = new List<EsxiCluster>();
    public List<DatastoreCluster> VmwareDatastoreClusters = new List<DatastoreCluster>();
    public List<Esxi> VmwareHosts = new List<Esxi>();
    /// <summary>
    /// These single objects stay null unless the type-18 or type-69 branch finds them, so the
    /// markup must check for null before using them.
    /// </summary>
    public EsxiCluster VmwareHostCluster;
    public DataCenter VmwareDataCenter;
    public VmwareProductInfo VmwareProductInfo;
    public Esxi VmwareHost;
    /// <summary>
    /// Set from the request's type parameter in Page_Load, and it decides which VMware data is
    /// loaded.
    /// </summary>
    public int Type;


    protected System.Web.Profile.DefaultProfile Profile { get { return (System.Web.Profile.DefaultProfile)Context.Profile; } }
    protected ASP.global_asax ApplicationInstance { get { return (ASP.global_asax)Context.ApplicationInstance; } }
}
