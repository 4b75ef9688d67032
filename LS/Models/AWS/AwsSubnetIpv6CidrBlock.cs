namespace LS.Models.AWS
{
    /// <summary>An IPv6 CIDR block of an AWS subnet (tblAWSSubnetIpv6CidrBlock).</summary>
    public class AwsSubnetIpv6CidrBlock
    {
        public string Ipv6CidrBlock;
    }
}
