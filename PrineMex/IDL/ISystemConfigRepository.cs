/*
 * Reads the system configuration and sets the install status through any IDbContext; setting
 * extended display scanning needs a DatabaseContext.
 */
using PrineMex.DL;
using PrineMex.Domain;
using PrineMex.Domain.Enums;
using Ralvorix.EF.Toolkit;

namespace PrineMex.IDL
{
    public interface ISystemConfigRepository
    {
        SystemConfig GetConfig(IDbContext context);
        void SetInstallStatus(InstallStatus installStatus, IDbContext context);
        void SetIsExtendedDisplayScanningEnabled(bool enabled, DatabaseContext context);
    }
}
