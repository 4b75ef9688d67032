using PrineMex.DL;
using PrineMex.Domain;

namespace PrineMex.IDL
{
    public interface ISystemConfigRepository
    {
        SystemConfig GetConfig(DatabaseContext context);
        void SetIsExtendedDisplayScanningEnabled(bool enabled, DatabaseContext context);
    }
}
