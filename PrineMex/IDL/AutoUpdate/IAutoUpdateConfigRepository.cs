/*
 * Sets the auto-update type, as a plain int, through DatabaseContext.
 */
using PrineMex.DL;

namespace PrineMex.IDL.AutoUpdate
{
    public interface IAutoUpdateConfigRepository
    {
        void UpdateType(int type, DatabaseContext context);
    }
}
