/*
 * Holds one EC2 instance's data with no behaviour: each int key such as AwsContainerId, AwsAmiId,
 * AwsSubnetId or AwsHostId sits beside a field of the matching type, and the instance's GPUs,
 * product codes, network interfaces, volumes and security groups are kept in lists.
 */
using System.Collections.Generic;

namespace LS.Models.AWS
{
    /// <summary>An AWS EC2 instance stored as an asset (tblAWSInstance), with its image, subnet, host, GPUs and product codes.</summary>
    public class AwsInstance
    {
        public int AwsInstanceId;
        public int AssetId;
        public int AwsContainerId;
        public string InstanceId;
        public string State;
        public string InstanceType;
        public int AwsAmiId;
        public string Platform;
        public string Architecture;
        public string Kernel;
        /// <summary>
        /// As ints, a core count or threads per core that is never set reads as 0.
        /// </summary>
        public int CoreCount;
        public int ThreadsPerCore;
        public string CpuCredits;
        public string Environment;
        public string Hypervisor;
        public string InstanceProfileArn;
        public string InstanceProfileId;
        public string KeyPairName;
        public string PublicDnsName;
        public string PublicIpAddress;
        public string RootDeviceName;
        public string RootDeviceType;
        public string VirtualizationType;
        public string GroupName;
        public string LifeCycle;
        public string Region;
        public string AvailabilityZone;
        public int AwsSubnetId;
        public int AwsHostId;
        /// <summary>
        /// These four fields start null until they are assigned, while the int keys above start at
        /// 0.
        /// </summary>
        public AwsContainer AwsContainer;
        public AwsAmi AwsAmi;
        public AwsSubnet AwsSubnet;
        public AwsHost AwsHost;
        /// <summary>
        /// Every list starts empty rather than null, so items can be added without creating it
        /// first.
        /// </summary>
        public List<AwsElasticGpu> AwsElasticGpus = new List<AwsElasticGpu>();
        public List<AwsProductCode> AwsProductCodes = new List<AwsProductCode>();
        public string AssetName;
        public List<AwsNetworkInterface> AwsNetworkInterfaces = new List<AwsNetworkInterface>();
        public List<AwsVolume> AwsVolumes = new List<AwsVolume>();
        public List<AwsInstanceSecurityGroup> AwsInstanceSecurityGroups = new List<AwsInstanceSecurityGroup>();
    }
}
