namespace LS.Models.AWS
{
    /// <summary>A product code of an AWS instance (tblAWSProductCode).</summary>
    public class AwsProductCode
    {
        public string ProductCodeId;
        public string ProductCodeType;
    }
}
