namespace LS.Models.AWS
{
    /// <summary>An AWS dedicated host (tblAWSHost).</summary>
    public class AwsHost
    {
        public string HostId;
    }
}
