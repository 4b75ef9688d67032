/*
 * Holds raw reply text from one IP scan, one string per kind of reply, with no logic of its own.
 */
namespace PrineMex.Domain.Scanning
{
    /// <summary>
    /// The raw replies an IP scan keeps for debugging when WWW-HEADERS is on.
    /// </summary>
    public class ExtraDebugInfo
    {
        /// <summary>
        /// Every field starts as an empty string, so a reply that was never received reads as empty
        /// rather than null and can be joined or written without a null check.
        /// </summary>
        public string CustTTL { get; set; } = string.Empty;
        public string CustDNSSDOutput { get; set; } = string.Empty;
        public string CustHTTPBODY { get; set; } = string.Empty;
        public string CustHTTPHEADERS { get; set; } = string.Empty;
        public string CustHTTPRESPONSEURI { get; set; } = string.Empty;
        public string CustHTTPWWWAuthenticate { get; set; } = string.Empty;
        public string CustHTTPSBODY { get; set; } = string.Empty;
        public string CustHTTPSHEADERS { get; set; } = string.Empty;
        public string CustHTTPSRESPONSEURI { get; set; } = string.Empty;
        public string CustHTTPSWWWAuthenticate { get; set; } = string.Empty;
        public string CustHTTPSCertificateIssuers { get; set; } = string.Empty;
        public string CustHTTPSCertificateSubject { get; set; } = string.Empty;
    }
}
