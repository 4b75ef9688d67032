using Ralvorix.EF.Toolkit;

namespace PrineMex.IBL.UniTables
{
    /// <summary>
    /// The tables of unique records that scanned rows point at (tblSoftwareUni, tblServicesUni, ...).
    /// </summary>
    public interface IUniTableManager
    {
        /// <summary>Removes the records of the tables that this server's settings name that no row points at (software: added more than the days ago).</summary>
        void CleanUpUniTables(int days, IDbContext context);
    }
}
