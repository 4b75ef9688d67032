using System.Collections.Generic;

namespace PrineMex.Domain.Scanning
{
    /// <summary>
    /// What a device tells of itself over UPnP (PrineMex.BaseClasses.Upnp).
    /// </summary>
    public interface IUpnp
    {
        string DeviceType { get; set; }
        string ModelName { get; set; }
        List<string> ServiceTypeList { get; set; }
        string FriendlyName { get; set; }
        string Manufacturer { get; set; }
        string SerialNumber { get; set; }
    }
}
