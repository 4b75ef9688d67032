namespace LS.Models.AWS
{
    /// <summary>An AWS machine image (tblAWSAmi).</summary>
    public class AwsAmi
    {
        public string ImageId;
    }
}
