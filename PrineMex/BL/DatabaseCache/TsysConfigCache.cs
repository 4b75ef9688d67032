/*
 * The installation's one tsysConfig row; Config stays null until the row is read.
 */
using System.Data;
using System.Linq;
using PrineMex.DL;
using PrineMex.Domain;
using PrineMex.IDL;

namespace PrineMex.BL.DatabaseCache
{
    public class TsysConfigCache
    {
        public SystemConfig Config { get; private set; }

        public void Update(IDbConnection connection)
        {
            using (var context = new DatabaseContext(connection))
            {
                Config = new SystemConfigRepository().GetConfig(context);
            }
        }
    }
}
