using System;

namespace LS.CF
{
    public static partial class DeploymentActions
    {
        /// <summary>True where a package share is set up, which deploying a package needs.</summary>
        public static bool IsShareFilledIn()
        {
            return Convert.ToInt32(DB.ExecuteScalar("SELECT COUNT(*) FROM tsysPackageShares WHERE Path <> ''")) > 0;
        }
    }
}
