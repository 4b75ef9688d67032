namespace LS.Models.AWS
{
    /// <summary>An AWS subnet (tblAWSSubnet).</summary>
    public class AwsSubnet
    {
        public string SubnetId;
    }
}
