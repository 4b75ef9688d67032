namespace PrineMex.Utilities.License
{
    public enum LicenseStatus
    {
        NEVER = 0,
        VALID = 1,
        EXPIRED = 2
    }
}
