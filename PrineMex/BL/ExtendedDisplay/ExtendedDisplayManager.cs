using PrineMex.IBL.ExtendedDisplay;
using PrineMex.Utilities.Data;
using Ralvorix.EF.Toolkit;

namespace PrineMex.BL.ExtendedDisplay
{
    public class ExtendedDisplayManager : IExtendedDisplayManager
    {
        private readonly IDB db;

        public ExtendedDisplayManager(IDB db)
        {
            this.db = db;
        }

        public void RemoveAllExtendedDisplayData(IDbContext dbContext)
        {
            db.ExecuteNonQuery(dbContext.Connection, "UPDATE tblAssetCustom SET ExtendedDisplayUniId = NULL WHERE ExtendedDisplayUniId IS NOT NULL");
            db.ExecuteNonQuery(dbContext.Connection, "DELETE FROM tblExtendedDisplayUni");
        }
    }
}
