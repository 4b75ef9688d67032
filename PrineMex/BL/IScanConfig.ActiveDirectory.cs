using PrineMex.BL.DatabaseCache;
using PrineMex.Utilities.Credentials;

namespace PrineMex.BL
{
    public partial interface IScanConfig
    {
        TsysAdsiScheduleCache TsysAdsiSchedule { get; }
        TsysDomainControllersCache TsysDomainControllers { get; }
        CredentialManager CredentialManager { get; }
    }
}
