/*
 * The installations of the cloud site this installation is linked with (tblCloudSiteInstallation).
 */
using System;
using PrineMex.DL.Infrastructure;
using PrineMex.IDL.Lec;

namespace PrineMex.DL
{
    public class CloudSiteInstallationRepository : ICloudSiteInstallationRepository
    {
        public bool GetHasOtInstall(DatabaseContext context)
        {
            return Convert.ToInt32(DB.Instance.ExecuteScalar(context.Connection, "SELECT COUNT(1) FROM tblCloudSiteInstallation WHERE IsOt = 1")) > 0;
        }
    }
}
