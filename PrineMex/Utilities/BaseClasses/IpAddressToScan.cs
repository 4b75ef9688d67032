namespace PrineMex.Utilities.BaseClasses
{
    /// <summary>
    /// An IP address waiting in the IP wait queue.
    /// </summary>
    public class IpAddressToScan
    {
        public string IPToPing { get; set; }
    }
}
