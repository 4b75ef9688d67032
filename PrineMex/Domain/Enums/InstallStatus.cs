namespace PrineMex.Domain.Enums
{
    /// <summary>
    /// The state of the installation's setup; stored as a number in tsysConfig.InstallStatus.
    /// </summary>
    public enum InstallStatus
    {
        NotInstalled = 0,
        Installed = 1,
        LicenseExpired = 2
    }
}
