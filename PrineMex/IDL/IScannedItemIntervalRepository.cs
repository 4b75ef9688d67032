/*
 * Exposes the scanned item intervals as a queryable set that callers filter themselves, and saves
 * a list of intervals in one call.
 */
using System.Collections.Generic;
using System.Linq;
using PrineMex.DL;
using PrineMex.Domain;

namespace PrineMex.IDL
{
    public interface IScannedItemIntervalRepository
    {
        IQueryable<ScannedItemInterval> GetDbSet(DatabaseContext context);
        void UpdateAndSaveMultiple(List<ScannedItemInterval> intervals, DatabaseContext context);
    }
}
