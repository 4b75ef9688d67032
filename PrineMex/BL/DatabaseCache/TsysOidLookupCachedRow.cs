using PrineMex.Utilities.BaseClasses;

namespace PrineMex.BL.DatabaseCache
{
    /// <summary>
    /// An SNMP object ID with the device type, maker and model it stands for.
    /// </summary>
    public class TsysOidLookupCachedRow
    {
        public string Oid { get; set; }
        public AssetTypes ItemType { get; set; }
        public string Manufacturer { get; set; }
        public string Model { get; set; }
    }
}
