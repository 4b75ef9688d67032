using PrineMex.IBL.Softwares;
using PrineMex.Utilities.Data;
using Ralvorix.EF.Toolkit;

namespace PrineMex.BL.Softwares
{
    /// <summary>
    /// A history row is a duplicate of another row of its asset that records the same action on the
    /// same software and version at the same time; the row with the lowest Trackercode stays.
    /// </summary>
    public class SoftwareHistoryManager : ISoftwareHistoryManager
    {
        private readonly IDB db;

        public SoftwareHistoryManager(IDB db)
        {
            this.db = db;
        }

        public int CleanUpSoftwareHistoryDuplicates(IDbContext context, int maximumIdAmount)
        {
            return SoftwareManager.RemoveDuplicates(db, context.Connection, "tblSoftwareHist", "Trackercode", "softid, softwareVersion, Action, Installdate, Lastchanged", maximumIdAmount);
        }
    }
}
