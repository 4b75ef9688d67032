using System;
using System.Collections.Generic;

namespace LS.Models.Ot
{
    /// <summary>An OT module in a bus (tblOTModule), with the buses it holds itself and its extended information.</summary>
    public class OtModule
    {
        public Guid Id;
        public string Name;
        public string ComponentType;
        public string Route;
        public int? PositionInBusConfig;
        public string SerialNumber;
        public string Model;
        public string PartNumber;
        public string Manufacturer;
        public string Mac;
        public string Firmware;
        public int Width;
        public int? AssetId;
        public List<OtBusConfig> BusConfigs = new List<OtBusConfig>();
        public List<OtExtendedInfo> ExtendedInfo = new List<OtExtendedInfo>();
    }
}
