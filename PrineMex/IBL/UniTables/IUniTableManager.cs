using Ralvorix.EF.Toolkit;

namespace PrineMex.IBL.UniTables
{
    /// <summary>
    /// The tables of unique names that scanned rows point at (tblSoftwareUni).
    /// </summary>
    public interface IUniTableManager
    {
        /// <summary>Removes the names that no row points at and that were added more than the days ago.</summary>
        void CleanUpUniTables(int days, IDbContext context);
    }
}
