namespace PrineMex.Utilities.License
{
    public enum LicenseType
    {
    }
}
