namespace PrineMex.Utilities.License
{
    public enum LicenseStatus
    {
    }
}
