/*
 * Deletes recognition queue entries added before the given time whose MAC no asset or asset radar
 * device has. It returns the count deleted, and entries with a NULL Added stay.
 */
using System;
using PrineMex.IDL.Recognition;
using PrineMex.Utilities.Data;
using Ralvorix.EF.Toolkit;

namespace PrineMex.DL.Recognition
{
    public class SystemRecognitionQueueRepository : ISystemRecognitionQueueRepository
    {
        private readonly IDB db;

        public SystemRecognitionQueueRepository(IDB db)
        {
            this.db = db;
        }

        public int RemoveOldAndUnlinked(DateTime olderThan, IDbContext context)
        {
            return db.ExecuteNonQuery(context.Connection, "DELETE FROM tsysRecognitionQueue WHERE Added < @date" + RecognitionTables.Unlinked("tsysRecognitionQueue"),
                db.NewDBParameter("@date", olderThan));
        }
    }
}
