/*
 * Answers whether an OT install exists, read through a DatabaseContext.
 */
using PrineMex.DL;

namespace PrineMex.IDL.Lec
{
    public interface ICloudSiteInstallationRepository
    {
        bool GetHasOtInstall(DatabaseContext context);
    }
}
