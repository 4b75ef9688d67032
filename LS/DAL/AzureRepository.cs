using System.Data;

namespace LS.DAL
{
    /// <summary>The Azure resources stored as assets (tblAzureResourceGroup, tblAzureVirtualMachine, tblAzureSubnet, tblAzureVirtualNetwork).</summary>
    public class AzureRepository
    {
        public DataTable GetResourceGroup(string column, int id)
        {
            return DB.ExecuteDataset("SELECT * FROM tblAzureResourceGroup WHERE " + (column == "AssetId" ? "AssetId" : "Id") + " = @id", DB.NewDBParameter("@id", id));
        }

        public DataTable GetVmByAssetId(int assetId)
        {
            return DB.ExecuteDataset("SELECT *, AzureResourceGroupId AS ResourceGroupId FROM tblAzureVirtualMachine WHERE AssetID = @assetId", DB.NewDBParameter("@assetId", assetId));
        }

        public DataTable GetSubnet(int id)
        {
            return DB.ExecuteDataset("SELECT * FROM tblAzureSubnet WHERE Id = @id", DB.NewDBParameter("@id", id));
        }

        public DataTable GetVirtualNetwork(int id)
        {
            return DB.ExecuteDataset("SELECT * FROM tblAzureVirtualNetwork WHERE Id = @id", DB.NewDBParameter("@id", id));
        }
    }
}
