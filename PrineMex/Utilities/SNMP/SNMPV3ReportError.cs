/*
 * Turns the first variable of an SNMPv3 report into the name of the USM counter it reports, or
 * into a fallback text when the report is empty or names another OID.
 */
using System.Linq;
using SnmpSharpNet;

namespace PrineMex.Utilities.SNMP
{
    /// <summary>
    /// The name of the USM counter (RFC 3414, 1.3.6.1.6.3.15.1.1) that an SNMPv3 agent's report carries.
    /// </summary>
    public static class SNMPV3ReportError
    {
        /// <summary>
        /// Index 0 is a placeholder so that each name sits at its counter's sub-identifier; the
        /// greater-than-zero check in TranslateError keeps it from being returned.
        /// </summary>
        private static readonly string[] Counters = { null, "usmStatsUnsupportedSecLevels", "usmStatsNotInTimeWindows", "usmStatsUnknownUserNames", "usmStatsUnknownEngineIDs", "usmStatsWrongDigests", "usmStatsDecryptionErrors" };

        public static string TranslateError(SnmpV3Packet packet)
        {
            var report = packet.Pdu.VbList.FirstOrDefault();
            if (report == null)
            {
                return "Empty report";
            }

            var usmStats = new Oid("1.3.6.1.6.3.15.1.1");
            uint[] ids = report.Oid.ToArray();
            // The component after the nine-part root picks the name: 1.3.6.1.6.3.15.1.1.4.0 reads
            // ids[9] = 4 and gives usmStatsUnknownEngineIDs.
            return usmStats.IsRootOf(report.Oid) && ids[usmStats.Length] < Counters.Length && ids[usmStats.Length] > 0
                ? Counters[ids[usmStats.Length]]
                : "Report " + report.Oid;
        }
    }
}
