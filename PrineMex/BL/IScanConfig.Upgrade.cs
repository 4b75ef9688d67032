/*
 * Adds a way to build the licence cache that LicenseCache holds.
 */
using PrineMex.Utilities.License;

namespace PrineMex.BL
{
    public partial interface IScanConfig
    {
        LicenseCache BuildLicenseCache();
    }
}
