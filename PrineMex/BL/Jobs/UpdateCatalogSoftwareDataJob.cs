using System;
using PrineMex.Utilities.Jobs;

namespace PrineMex.BL.Jobs
{
    /// <summary>
    /// Named by ServiceStart.GetJobs; no file shows its work, so it is declared only and not
    /// registered (GetService returns null for it and the job runner skips it).
    /// </summary>
    public abstract class UpdateCatalogSoftwareDataJob : JobDefinition
    {
        /// <summary>
        /// Whether the job normalizes the software that scans mark for a rescan; it does not run here.
        /// </summary>
        public static bool CatalogSoftwareJobWillNormalizeSoftwareMarkedForRescan { get; set; }

        protected UpdateCatalogSoftwareDataJob(TimeSpan interval)
            : base(interval)
        {
        }
    }
}
