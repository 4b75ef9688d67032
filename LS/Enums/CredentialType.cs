namespace LS.Enums
{
    /// <summary>The kinds of scanning credential that the scanning target forms show a credential of.</summary>
    public enum CredentialType
    {
        MicrosoftCloudService = 1,
        MicrosoftCloudServiceV2 = 2,
        MicrosoftAuditing = 3,
        IntuneAuditing = 4,
        InstalledSoftwareAuditing = 5,
        WorkgroupScanning = 6,
        SCCM = 7
    }

    public static class CredentialTypeMethods
    {
        /// <summary>The icon under images/ of a credential of the kind.</summary>
        public static string GetIcon(CredentialType type)
        {
            switch (type)
            {
                case CredentialType.MicrosoftCloudService:
                case CredentialType.MicrosoftCloudServiceV2:
                case CredentialType.MicrosoftAuditing: return "office365_16.png";
                case CredentialType.IntuneAuditing: return "intune16.png";
                case CredentialType.SCCM: return "sccm16.png";
                default: return "key.png";
            }
        }
    }
}
