namespace PrineMex.Domain
{
    /// <summary>
    /// The kind of a service error row (tsyserrors.ErrorType).
    /// </summary>
    public enum ScanningErrorType
    {
        ServiceInfo = 0,
        Support = 1,
        ScanError = 2,
        TakesLonger = 3,
        ExcludedAsset = 4,
        ActiveDirectory = 5,
        AdEnumActive = 6,
        UnableToConnectToLDAP = 7,
        FailedToDiscoverADCapabilities = 8,
        LdapError = 9,
        IPScanPingOnlyNoOpenPorts = 10
    }
}
