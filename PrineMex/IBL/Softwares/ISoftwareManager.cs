using Ralvorix.EF.Toolkit;

namespace PrineMex.IBL.Softwares
{
    /// <summary>
    /// The software installed on assets (tblSoftware) and the applications of Macs
    /// (tblMacApplications).
    /// </summary>
    public interface ISoftwareManager
    {
        /// <summary>Removes the duplicate software rows of at most maximumIdAmount assets; returns how many.</summary>
        int CleanUpSoftwareDuplicates(IDbContext context, int maximumIdAmount);

        /// <summary>Removes the duplicate application rows of at most maximumIdAmount Macs; returns how many.</summary>
        int CleanUpMacApplicationDuplicates(IDbContext context, int maximumIdAmount);
    }
}
