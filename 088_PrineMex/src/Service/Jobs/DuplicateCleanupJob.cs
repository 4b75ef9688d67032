/*
 * Schedules the duplicate cleanup to run hourly and also on startup. A run is skipped in first-run
 * mode or when the cached license grants no feature access. Otherwise the returned count sets the
 * next interval: hourly while duplicates are still found, and daily once a run removes none.
 */
using PrineMex.BL;
using PrineMex.IBL.DatabaseCleaning;
using PrineMex.IBL.Helper;
using PrineMex.Utilities.Jobs;
using System;

namespace Service.Jobs
{
  public class DuplicateCleanupJob : JobDefinition
  {
    private readonly IDuplicatesCleanup _duplicateCleanup;
    private readonly IFirstRunHelper _firstRunHelper;
    private readonly IScanConfig _scanConfig;

    public DuplicateCleanupJob(IDuplicatesCleanup duplicateCleanup,
        IFirstRunHelper firstRunHelper, IScanConfig scanConfig)
            : base(TimeSpan.FromHours(1), (string) null, true)
    {
      this._duplicateCleanup = duplicateCleanup ?? throw new ArgumentNullException(nameof (duplicateCleanup));
      this._firstRunHelper = firstRunHelper ?? throw new ArgumentNullException(nameof (firstRunHelper));
      this._scanConfig = scanConfig ?? throw new ArgumentNullException(nameof (scanConfig));
      this.TriggerOnStartup = true;
    }

    public override void Execute(JobExecutionResultEventArgs e)
    {
      // A skipped run leaves Interval as it was.
      if (this._firstRunHelper.IsSystemInFirstRunMode() || !this._scanConfig.LicenseCache.License.HasAccessToFeatures())
        return;
      int amountCleaned = this._duplicateCleanup.CleanUp();
      this.Interval = amountCleaned == 0 ? TimeSpan.FromDays(1.0) : TimeSpan.FromHours(1.0);
    }
  }
}
