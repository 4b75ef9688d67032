/*
 * Deletes old device fingerprint rows and reports how many went.
 */
using System;
using PrineMex.IDL.Recognition;
using PrineMex.Utilities.Data;
using Ralvorix.EF.Toolkit;

namespace PrineMex.DL.Recognition
{
    public class DeviceFingerPrintRepository : IDeviceFingerPrintRepository
    {
        private readonly IDB db;

        public DeviceFingerPrintRepository(IDB db)
        {
            this.db = db;
        }

        public int RemoveOldAndUnlinked(DateTime olderThan, IDbContext context)
        {
            // A NULL Lastseen counts as old. A row is kept while an asset or asset radar device
            // still has its MAC.
            return db.ExecuteNonQuery(context.Connection, "DELETE FROM tblDeviceFingerPrint WHERE (Lastseen IS NULL OR Lastseen < @date)" + RecognitionTables.Unlinked("tblDeviceFingerPrint"),
                db.NewDBParameter("@date", olderThan));
        }

        public int RemoveOldHua(IDbContext context)
        {
            // The cutoff is 14 days before the database clock. No link check is made, and rows
            // with a NULL LastSeen stay because the comparison is not true for them.
            return db.ExecuteNonQuery(context.Connection, "DELETE FROM tblDeviceFingerPrintHua WHERE LastSeen < DATEADD(day, -14, GETDATE())");
        }
    }
}
