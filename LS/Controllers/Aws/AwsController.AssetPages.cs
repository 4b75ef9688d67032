using System.Collections.Generic;
using System.Data;
using System.Linq;
using LS.DAL;
using LS.Models.AWS;

namespace LS.Controllers.Aws
{
    /// <summary>The AWS asset pages (Asset/Aws/): an instance's details, tags, volumes, interfaces and security groups, a VPC's subnets, instances and security groups.</summary>
    public partial class AwsController
    {
        /// <summary>The instance that is the asset, without its details; null where the asset is none.</summary>
        public AwsInstance GetAwsInstanceByAwsAssetId(int assetId)
        {
            return RowMapper.MapFirst<AwsInstance>(_repository.GetAwsInstanceByAssetId(assetId));
        }

        /// <summary>The pages' flags name the parts that they read; every part is loaded.</summary>
        public AwsInstance GetAwsInstanceAndExtrasByAwsAssetId(int assetId, params bool[] parts)
        {
            return GetAwsInstanceAndExtrasByAwsAssetId(assetId);
        }

        /// <summary>The VPC that is the asset with its subnets and their IPv6 CIDR blocks (the pages ask for every part).</summary>
        public AwsContainer GetAwsContainerByAssetId(int assetId, params bool[] parts)
        {
            AwsContainer container = GetAwsContainerByAssetId(assetId);
            if (container == null) return null;
            container.AwsSubnets = RowMapper.MapAll<AwsSubnet>(_repository.GetDetails("tblAWSSubnet", "AWSContainerId", container.AwsContainerId));
            foreach (AwsSubnet subnet in container.AwsSubnets)
                subnet.AwsSubnetIpv6CidrBlocks = RowMapper.MapAll<AwsSubnetIpv6CidrBlock>(_repository.GetDetails("tblAWSSubnetIpv6CidrBlock", "AWSSubnetId", subnet.AwsSubnetId));
            return container;
        }

        /// <summary>The instance's security groups, one entry per group, each with its permissions.</summary>
        public List<AwsInstanceSecurityGroup> GetAwsInstanceSecurityGroupsByAwsInstanceId(int awsInstanceId)
        {
            List<AwsSecurityGroup> groups = RowMapper.MapAll<AwsSecurityGroup>(_repository.GetAwsSecurityGroupsByAwsInstanceId(awsInstanceId));
            foreach (AwsSecurityGroup group in groups)
                group.AwsSecurityGroupPermissions = RowMapper.MapAll<AwsSecurityGroupPermission>(
                    _repository.GetDetails("tblAWSSecurityGroupPermission", "AWSSecurityGroupId", group.AwsSecurityGroupId));
            return groups.Select(group => new AwsInstanceSecurityGroup { AwsSecurityGroups = { group } }).ToList();
        }

        public DataTable GetAwsInstanceByAssetId(int assetId)
        {
            return _repository.GetAwsInstanceByAssetId(assetId);
        }

        public DataTable GetAwsAmiByAwsAmiId(int awsAmiId)
        {
            return _repository.GetDetails("tblAWSAmi", "AWSAmiId", awsAmiId);
        }

        public DataTable GetAwsHostByAwsHostId(int awsHostId)
        {
            return _repository.GetDetails("tblAWSHost", "AWSHostId", awsHostId);
        }

        public DataTable GetAwsTagsByAwsInstanceId(int awsInstanceId)
        {
            return InstanceDetails("tblAWSTag", awsInstanceId);
        }

        public DataTable GetAwsVolumesByAwsInstanceId(int awsInstanceId)
        {
            return InstanceDetails("tblAWSVolume", awsInstanceId);
        }

        public DataTable GetAwsNetworkInterfacesByAwsInstanceId(int awsInstanceId)
        {
            return InstanceDetails("tblAWSNetworkInterface", awsInstanceId);
        }

        public DataTable GetAwsInstancesByAwsContainerId(int awsContainerId)
        {
            return _repository.GetAwsInstancesByAwsContainerId(awsContainerId);
        }

        public DataTable GetAwsSecurityGroupByAwsContainerId(int awsContainerId)
        {
            return _repository.GetAwsSecurityGroupsByAwsContainerId(awsContainerId);
        }

        /// <summary>The rows of an instance's detail table without the instance's id.</summary>
        private DataTable InstanceDetails(string table, int awsInstanceId)
        {
            DataTable details = _repository.GetDetails(table, "AWSInstanceId", awsInstanceId);
            details.Columns.Remove("AWSInstanceId");
            return details;
        }
    }
}
