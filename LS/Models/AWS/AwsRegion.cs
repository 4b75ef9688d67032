namespace LS.Models.AWS
{
    /// <summary>An AWS region that an AWS scanning target can scan.</summary>
    public class AwsRegion
    {
        public int RegionId;
        public string Name = "";
        public string Icon = "";
        public string Code = "";
        public string Region = "";
    }
}
