using System;

namespace PrineMex.Domain
{
    public partial class AssetCustom
    {
        public string Manufacturer { get; set; }
        public string Model { get; set; }
        public string Serialnumber { get; set; }
        /// <summary>A lock keeps the field as the user set it; null counts as unlocked.</summary>
        public bool? ManufacturerLock { get; set; }
        public bool? ModelLock { get; set; }
        public bool? SerialnumberLock { get; set; }
        public DateTime LastChanged { get; set; }
    }
}
