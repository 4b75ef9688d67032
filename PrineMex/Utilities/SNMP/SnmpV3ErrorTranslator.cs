/*
 * Maps the counter names that SNMPV3ReportError.TranslateError returns to messages about the
 * credential; its other results, "Empty report" and "Report <oid>", fall to the default text.
 */
namespace PrineMex.Utilities.SNMP
{
    /// <summary>
    /// What an SNMPv3 report (SNMPV3ReportError) means for the credential.
    /// </summary>
    public static class SnmpV3ErrorTranslator
    {
        public static string MakeErrorHumanReadable(string error)
        {
            switch (error)
            {
                case "usmStatsUnsupportedSecLevels": return "The device doesn't accept the credential's security level (authentication or privacy).";
                case "usmStatsNotInTimeWindows": return "The device's engine time didn't match the request's.";
                case "usmStatsUnknownUserNames": return "The device doesn't know the credential's user name.";
                case "usmStatsUnknownEngineIDs": return "The device's engine ID couldn't be discovered.";
                case "usmStatsWrongDigests": return "The credential's authentication password or type is wrong.";
                case "usmStatsDecryptionErrors": return "The credential's encryption key or privacy type is wrong.";
                // A null error also lands here, since a switch on a null string matches no case.
                default: return "Unknown SNMPv3 report.";
            }
        }
    }
}
