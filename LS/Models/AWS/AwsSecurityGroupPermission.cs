namespace LS.Models.AWS
{
    /// <summary>An inbound rule of an AWS security group (tblAWSSecurityGroupPermission).</summary>
    public class AwsSecurityGroupPermission
    {
        public string IpProtocol;
        public int? FromPort;
        public int? ToPort;
        public string CidrIp;
    }
}
