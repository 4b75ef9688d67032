/*
 * Kind of license; NONE, the zero value, is what NoLicense reports.
 */
namespace PrineMex.Utilities.License
{
    public enum LicenseType
    {
        NONE = 0,
        FREEWARE = 1
    }
}
