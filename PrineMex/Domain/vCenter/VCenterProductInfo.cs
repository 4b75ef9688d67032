namespace PrineMex.Domain.vCenter
{
    /// <summary>
    /// The product a vCenter names itself: its vendor and full name.
    /// </summary>
    public class VCenterProductInfo
    {
        public string Vendor { get; set; }
        public string FullName { get; set; }
    }
}
