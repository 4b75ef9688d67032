namespace LS.Models.Ot
{
    /// <summary>How the OT scan last reached a main module (tblOTScannedBy): the protocol, port, scan target and sensor.</summary>
    public class OtScannedBy
    {
        public string ProtocolName;
        public string Port;
        public string ScanTargetName;
        public string SensorName;
    }
}
