/*
 * The auto-update setting of the installation (tsysAutoUpdateConfig, one row): its type, 1 when
 * updates are skipped, 0 when they are installed.
 */
using PrineMex.DL.Infrastructure;
using PrineMex.IDL.AutoUpdate;

namespace PrineMex.DL
{
    public class AutoUpdateConfigRepository : IAutoUpdateConfigRepository
    {
        public void UpdateType(int type, DatabaseContext context)
        {
            if (DB.Instance.ExecuteNonQuery(context.Connection, "UPDATE tsysAutoUpdateConfig SET Type = @type", DB.Instance.NewDBParameter("@type", type)) == 0)
            {
                DB.Instance.ExecuteNonQuery(context.Connection, "INSERT INTO tsysAutoUpdateConfig (Type) VALUES (@type)", DB.Instance.NewDBParameter("@type", type));
            }
        }
    }
}
