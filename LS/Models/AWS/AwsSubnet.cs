/*
 * Describes one subnet together with the instances in it and its IPv6 CIDR blocks; both lists
 * start empty rather than null.
 */
using System.Collections.Generic;

namespace LS.Models.AWS
{
    /// <summary>An AWS subnet (tblAWSSubnet).</summary>
    public class AwsSubnet
    {
        public int AwsSubnetId;
        public int AwsContainerId;
        public string SubnetId;
        public string AvailabilityZone;
        public List<AwsInstance> AwsInstances = new List<AwsInstance>();
        public List<AwsSubnetIpv6CidrBlock> AwsSubnetIpv6CidrBlocks = new List<AwsSubnetIpv6CidrBlock>();
    }
}
