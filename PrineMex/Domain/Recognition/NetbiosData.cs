namespace PrineMex.Domain.Recognition
{
    /// <summary>
    /// The NetBIOS names of a device, as stored for recognition.
    /// </summary>
    public class NetbiosData
    {
        public string HostName { get; set; }
        public string NameInDomain { get; set; }
    }
}
