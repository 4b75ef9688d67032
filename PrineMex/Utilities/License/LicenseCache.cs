/*
 * The license of the installation as the service knows it. No file shows how a license key is read
 * or validated, so no license is ever validated here: the installation runs without one (status
 * NEVER), and what a license unlocks stays locked.
 */
using System;
using System.Data;

namespace PrineMex.Utilities.License
{
    public class LicenseCache
    {
        private sealed class NoLicense : ILicense
        {
            public LicenseType Type => LicenseType.NONE;
            public LicenseStatus Status => LicenseStatus.NEVER;
            public bool Validated => false;
            public string OrderReference => null;

            public bool HasAccessToFeatures()
            {
                return false;
            }

            public override string ToString()
            {
                return "none";
            }
        }

        public ILicense License { get; private set; } = new NoLicense();

        public bool HasLicense => License.Validated;

        public LicenseStatus LicenseStatus => License.Status;

        public void RefreshLicense(DateTime lastCheck, IDbConnection connection, int installStatus, string whitelist)
        {
            License = new NoLicense();
        }
    }
}
