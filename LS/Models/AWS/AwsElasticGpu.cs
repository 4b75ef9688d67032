namespace LS.Models.AWS
{
    /// <summary>An elastic GPU of an AWS instance (tblAWSElasticGpu).</summary>
    public class AwsElasticGpu
    {
        public string ElasticGpuId;
        public string Type;
        public string State;
    }
}
