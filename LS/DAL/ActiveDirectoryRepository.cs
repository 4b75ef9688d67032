using System.Data;

namespace LS.DAL
{
    /// <summary>The Active Directory objects that the scanning service stores (tblADObjects, tblADComputers, tblADGroups, tblADMembership).</summary>
    public partial class ActiveDirectoryRepository
    {
        /// <summary>The groups that the asset's computer object is a member of.</summary>
        public DataTable GetAssetAdGroups(int assetId)
        {
            return DB.ExecuteDataset(@"SELECT tblADGroups.ADObjectID, tblADGroups.Name, tblADGroups.Description, tblADGroups.GroupType FROM tblADComputers
    INNER JOIN tblADMembership ON tblADMembership.ChildAdObjectID = tblADComputers.ADObjectID
    INNER JOIN tblADGroups ON tblADGroups.ADObjectID = tblADMembership.ParentAdObjectID
WHERE tblADComputers.AssetID = @assetId ORDER BY tblADGroups.Name", DB.NewDBParameter("@assetId", assetId));
        }

        /// <summary>The BitLocker recovery keys of the asset's computer object, newest first.</summary>
        public DataTable GetBitLockerRecoveryKeys(int assetId)
        {
            return DB.ExecuteDataset(@"SELECT tblADBitLockerRecoveryKeys.RecoveryKey, tblADBitLockerRecoveryKeys.RecoveryGuid, tblADBitLockerRecoveryKeys.Created
FROM tblADComputers INNER JOIN tblADBitLockerRecoveryKeys ON tblADBitLockerRecoveryKeys.ADObjectID = tblADComputers.ADObjectID
WHERE tblADComputers.AssetID = @assetId ORDER BY tblADBitLockerRecoveryKeys.Created DESC", DB.NewDBParameter("@assetId", assetId));
        }

        /// <summary>When the directory scan last read the asset's computer object.</summary>
        public object GetLastScan(int assetId)
        {
            return DB.ExecuteScalar(@"SELECT tblADObjects.LastScanned FROM tblADComputers INNER JOIN tblADObjects ON tblADObjects.ADObjectID = tblADComputers.ADObjectID
WHERE tblADComputers.AssetID = @assetId", DB.NewDBParameter("@assetId", assetId));
        }

        /// <summary>The domains of the directory's users.</summary>
        public DataTable GetAllUserdomains()
        {
            return DB.ExecuteDataset("SELECT DISTINCT Userdomain FROM tblADusers WHERE Userdomain IS NOT NULL ORDER BY Userdomain");
        }
    }
}
