using PrineMex.IBL.UniTables;
using PrineMex.Utilities.Data;
using Ralvorix.EF.Toolkit;

namespace PrineMex.BL.UniTables
{
    public class UniTableManager : IUniTableManager
    {
        private readonly IDB db;

        public UniTableManager(IDB db)
        {
            this.db = db;
        }

        public void CleanUpUniTables(int days, IDbContext context)
        {
            db.ExecuteNonQuery(context.Connection, @"DELETE FROM tblSoftwareUni WHERE (Added IS NULL OR Added < DATEADD(day, @days, GETDATE()))
                AND NOT EXISTS (SELECT 1 FROM tblSoftware WHERE tblSoftware.softID = tblSoftwareUni.SoftID)
                AND NOT EXISTS (SELECT 1 FROM tblSoftwareHist WHERE tblSoftwareHist.softid = tblSoftwareUni.SoftID)
                AND NOT EXISTS (SELECT 1 FROM tblMacApplications WHERE tblMacApplications.softID = tblSoftwareUni.SoftID)", db.NewDBParameter("@days", -days));
        }
    }
}
