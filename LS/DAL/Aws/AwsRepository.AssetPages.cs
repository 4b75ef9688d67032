/*
 * Reads AWS data for display, each method binding one integer id as @id and returning the rows as
 * a DataTable: the security groups linked to an instance, and the instances and security groups
 * that belong to a container.
 */
using System.Data;

namespace LS.DAL.Aws
{
    public partial class AwsRepository
    {
        /// <summary>The security groups of an instance (tblAWSInstanceSecurityGroup).</summary>
        public DataTable GetAwsSecurityGroupsByAwsInstanceId(int awsInstanceId)
        {
            // The link table tblAWSInstanceSecurityGroup maps the instance to its groups, so the
            // result has one row of full group columns per link, ordered by GroupId.
            return DB.ExecuteDataset(@"SELECT tblAWSSecurityGroup.* FROM tblAWSInstanceSecurityGroup
                INNER JOIN tblAWSSecurityGroup ON tblAWSSecurityGroup.AWSSecurityGroupId = tblAWSInstanceSecurityGroup.AWSSecurityGroupId
                WHERE tblAWSInstanceSecurityGroup.AWSInstanceId = @id ORDER BY tblAWSSecurityGroup.GroupId", DB.NewDBParameter("@id", awsInstanceId));
        }

        /// <summary>The instances of a VPC, each with its asset's name and id and its image.</summary>
        public DataTable GetAwsInstancesByAwsContainerId(int awsContainerId)
        {
            // The inner join leaves out instances with no matching asset row. The left join keeps
            // instances without an image, with AMIGroupID null. Rows are sorted by asset name.
            return DB.ExecuteDataset(@"SELECT tblAssets.AssetName AS Name, tblAWSInstance.InstanceId, tblAWSInstance.State, tblAWSInstance.InstanceType,
                tblAWSAmi.ImageId AS AMIGroupID, tblAWSInstance.AvailabilityZone, tblAWSInstance.AssetId
                FROM tblAWSInstance INNER JOIN tblAssets ON tblAssets.AssetID = tblAWSInstance.AssetId
                LEFT OUTER JOIN tblAWSAmi ON tblAWSAmi.AWSAmiId = tblAWSInstance.AWSAmiId
                WHERE tblAWSInstance.AWSContainerId = @id ORDER BY tblAssets.AssetName", DB.NewDBParameter("@id", awsContainerId));
        }

        /// <summary>The security groups of a VPC.</summary>
        public DataTable GetAwsSecurityGroupsByAwsContainerId(int awsContainerId)
        {
            // Only GroupId and Name are read, sorted by Name.
            return DB.ExecuteDataset("SELECT GroupId, Name FROM tblAWSSecurityGroup WHERE AWSContainerId = @id ORDER BY Name",
                DB.NewDBParameter("@id", awsContainerId));
        }
    }
}
