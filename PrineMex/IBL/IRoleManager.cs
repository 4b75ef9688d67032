/*
 * Adds the BitLocker permissions through a concrete DatabaseContext.
 */
using PrineMex.DL;

namespace PrineMex.IBL
{
    public interface IRoleManager
    {
        void AddBitlockerPermissions(DatabaseContext context);
    }
}
