/*
 * A license's state; LicenseCache's NoLicense reports NEVER, the zero value.
 */
namespace PrineMex.Utilities.License
{
    public enum LicenseStatus
    {
        NEVER = 0,
        OK = 1,
        EXPIRED = 2
    }
}
