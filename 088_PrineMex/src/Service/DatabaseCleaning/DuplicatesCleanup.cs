/*
 * Runs one pass that removes duplicate installed-software, software-history and Mac application
 * records, and returns how many were removed. CleanUp logs around the work and returns the count,
 * which DuplicateCleanupJob uses to choose its next interval. The private helper opens one
 * database context and passes it, with a batch size read from configuration, to the three manager
 * calls in turn, adding up what each returns.
 */
using Ralvorix.EF.Toolkit;
using PrineMex.IBL.DatabaseCleaning;
using PrineMex.IBL.Softwares;
using PrineMex.Logging;
using PrineMex.Utilities;
using System;
using System.Configuration;

namespace Service.DatabaseCleaning
{
  [CLSCompliant(false)]
  public class DuplicatesCleanup : IDuplicatesCleanup
  {
    private readonly IDbContextFactory _dbContextFactory;
    private readonly ISoftwareManager _softwareManager;
    private readonly ISoftwareHistoryManager _softwareHistoryManager;

    public DuplicatesCleanup(
      ISoftwareHistoryManager softwareHistoryManager,
      ISoftwareManager softwareManager,
      IDbContextFactory dbContextFactory)
    {
      this._softwareHistoryManager = softwareHistoryManager ?? throw new ArgumentNullException(nameof (softwareHistoryManager));
      this._softwareManager = softwareManager ?? throw new ArgumentNullException(nameof (softwareManager));
      this._dbContextFactory = dbContextFactory ?? throw new ArgumentNullException(nameof (dbContextFactory));
    }

    public int CleanUp()
    {
      Logger.LogSection(LogSection.DatabaseCleaning, LogLevel.Info, "Started Duplicate Cleanup job.");
      int amountCleaned = this.CleanUpSoftwareAndSoftwarehistory();
      Logger.LogSection(LogSection.DatabaseCleaning, LogLevel.Info, string.Format("Finished Duplicate Cleanup job, cleaned {0} items.", (object) amountCleaned));
      return amountCleaned;
    }

    private int CleanUpSoftwareAndSoftwarehistory()
    {
      // Any value other than the exact string "0" turns the pass off and returns zero, and so does
      // a missing setting (null). To the caller, that zero is the same as finding nothing to
      // clean.
      if (ConfigurationManager.AppSettings["SoftwareAndSoftwareHistoryCleanUpDisabled"] != "0")
        return 0;
      Logger.LogSection(LogSection.DatabaseCleaning, LogLevel.Info, "Starting software and software history cleanup");
      int amountRemoved = 0;
      // Falls back to 1000 when the setting is absent. The same limit goes to each of the three
      // calls separately, not to the pass as a whole.
      int maximumIdAmount = ConfigurationReader.GetIntSetting("AmountOfAssetIdsToTakeForDuplicateCleanup", 1000);
      // All three calls share this one context, and it is disposed when the block ends even if a
      // call throws. An exception skips the closing log line and is passed on to CleanUp's caller.
      using (IDbContext context = this._dbContextFactory.Create("CleanUpSoftwareAndHistory"))
      {
        amountRemoved += this._softwareManager.CleanUpSoftwareDuplicates(context, maximumIdAmount);
        amountRemoved += this._softwareHistoryManager.CleanUpSoftwareHistoryDuplicates(context, maximumIdAmount);
        amountRemoved += this._softwareManager.CleanUpMacApplicationDuplicates(context, maximumIdAmount);
      }
      Logger.LogSection(LogSection.DatabaseCleaning, LogLevel.Info, "Finished software and software history cleanup");
      return amountRemoved;
    }
  }
}
