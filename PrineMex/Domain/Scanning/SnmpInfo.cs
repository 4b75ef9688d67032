namespace PrineMex.Domain.Scanning
{
    /// <summary>
    /// The system group (1.3.6.1.2.1.1) an SNMP agent answered, as stored for recognition.
    /// </summary>
    public class SnmpInfo
    {
        public string SysDescr { get; set; }
        public string SysObjectId { get; set; }
        public string SysUpTime { get; set; }
        public string SysContact { get; set; }
        public string SysName { get; set; }
        public string SysLocation { get; set; }
    }
}
