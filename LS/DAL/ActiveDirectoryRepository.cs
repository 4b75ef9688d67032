using System.Data;

namespace LS.DAL
{
    /// <summary>The Active Directory objects that the scanning service stores (tblADObjects, tblADComputers, tblADGroups, tblADMembership).</summary>
    public class ActiveDirectoryRepository
    {
        /// <summary>The groups that the asset's computer object is a member of.</summary>
        public DataTable GetAssetAdGroups(int assetId)
        {
            return DB.ExecuteDataset(@"SELECT tblADGroups.ADObjectID, tblADGroups.Name, tblADGroups.Description, tblADGroups.GroupType FROM tblADComputers
    INNER JOIN tblADMembership ON tblADMembership.ChildAdObjectID = tblADComputers.ADObjectID
    INNER JOIN tblADGroups ON tblADGroups.ADObjectID = tblADMembership.ParentAdObjectID
WHERE tblADComputers.AssetID = @assetId ORDER BY tblADGroups.Name", DB.NewDBParameter("@assetId", assetId));
        }
    }
}
