namespace LS.Enums
{
    /// <summary>The features whose prerequisites a scanning server is checked for (PrerequisitesCheck.aspx's type).</summary>
    public enum PrerequisitesType
    {
        CredentialFreeDeviceRecognition = 1,
        WarrantyScanner = 2,
        /// <summary>Linking with the cloud site (LinkWithCloudSite): the sync server's checks.</summary>
        Cloud = 3
    }
}
