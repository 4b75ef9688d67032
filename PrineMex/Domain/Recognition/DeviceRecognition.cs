using PrineMex.Utilities.BaseClasses;

namespace PrineMex.Domain.Recognition
{
    /// <summary>
    /// What recognition knows of a device by its MAC (tblDeviceRecognition).
    /// </summary>
    public class DeviceRecognition
    {
        public string MacAddress { get; set; }
        public AssetTypes Type { get; set; }
        public string Brand { get; set; }
        public string Model { get; set; }
        public string Serial { get; set; }
        public string OsName { get; set; }
        public string OsVersion { get; set; }
        public string OsBuild { get; set; }
        /// <summary>The catalog id of the OS (tsysCatalogOS), when recognition knows it.</summary>
        public int? OsId { get; set; }
    }
}
