namespace PrineMex.Domain
{
    public static partial class Constants
    {
        /// <summary>
        /// Sections of an agent or LsPush scan that are saved apart from the generic sections
        /// (their names in tsysWaitTime and in the scan's Details).
        /// </summary>
        public const string CertificatesSection = "CERTIFICATES";
        public const string PnpSignedDriversSection = "PNPSIGNEDDRIVERS";
        public const string PrinterDriversSection = "PRINTERDRIVERS";
        public const string SystemDriversSection = "SYSTEMDRIVERS";
        public const string MsStoreAppSection = "MSSTOREAPPS";

        /// <summary>
        /// The credential recorded for an asset that an agent or LsPush scanned.
        /// </summary>
        public const string LsAgentUser = "LsAgent";
        public const string LsPushUser = "LsPush";
    }
}
