using Ralvorix.EF.Toolkit;

namespace PrineMex.IBL.Softwares
{
    /// <summary>
    /// The history of software installed on and removed from assets (tblSoftwareHist).
    /// </summary>
    public interface ISoftwareHistoryManager
    {
        /// <summary>Removes the duplicate history rows of at most maximumIdAmount assets; returns how many.</summary>
        int CleanUpSoftwareHistoryDuplicates(IDbContext context, int maximumIdAmount);
    }
}
