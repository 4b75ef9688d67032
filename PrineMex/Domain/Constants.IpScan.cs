namespace PrineMex.Domain
{
    public static partial class Constants
    {
        /// <summary>
        /// The name of the scanning service, as a restart names it.
        /// </summary>
        public const string ServiceName = "PrineMexService";

        /// <summary>
        /// The asset error of a device that answered no SNMP request with any credential.
        /// </summary>
        public const string SnmpErrorMessage = "No SNMP reply with the SNMP credentials of this address.";

        /// <summary>
        /// The asset error of a Cisco device that gave no SNMP object ID.
        /// </summary>
        public const string SnmpCiscoErrorMessage = "Cisco device without SNMP reply: enable SNMP on the device to scan it.";
    }
}
