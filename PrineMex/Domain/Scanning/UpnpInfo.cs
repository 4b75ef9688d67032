namespace PrineMex.Domain.Scanning
{
    /// <summary>
    /// The root device of a UPnP description document, as stored for recognition.
    /// </summary>
    public class UpnpInfo
    {
        public string Location { get; set; }
        public string Server { get; set; }
        public string DeviceType { get; set; }
        public string FriendlyName { get; set; }
        public string Manufacturer { get; set; }
        public string ModelName { get; set; }
        public string ModelNumber { get; set; }
        public string ModelDescription { get; set; }
        public string SerialNumber { get; set; }
        public string PresentationUrl { get; set; }
    }
}
