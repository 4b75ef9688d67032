namespace LS
{
    /// <summary>The state of the installation's license key.</summary>
    public enum LicenseStatus
    {
        NoKey,
        Valid,
        ValidKey,
        Expired,
        Banned,
        Unauthorized
    }
}
