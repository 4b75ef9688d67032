using System.Data;

namespace LS.DAL.Aws
{
    /// <summary>The AWS VPCs and instances stored as assets (tblAWSContainer, tblAWSInstance and their details).</summary>
    public partial class AwsRepository
    {
        public DataTable GetAwsInstanceByAssetId(int assetId)
        {
            return DB.ExecuteDataset("SELECT * FROM tblAWSInstance WHERE AssetId = @assetId", DB.NewDBParameter("@assetId", assetId));
        }

        public DataTable GetAwsContainer(string column, int id)
        {
            return DB.ExecuteDataset("SELECT * FROM tblAWSContainer WHERE " + (column == "AssetId" ? "AssetId" : "AWSContainerId") + " = @id", DB.NewDBParameter("@id", id));
        }

        /// <summary>The rows of a detail table (tblAWSAmi, tblAWSSubnet, tblAWSHost by their id; tblAWSElasticGpu, tblAWSProductCode by instance).</summary>
        public DataTable GetDetails(string table, string idColumn, int id)
        {
            return DB.ExecuteDataset("SELECT * FROM " + table + " WHERE " + idColumn + " = @id", DB.NewDBParameter("@id", id));
        }
    }
}
