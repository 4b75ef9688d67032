/*
 * Every ten seconds, after the first-run wait, the interrupt flag, a server check and a license
 * check, scans the mobile device management targets whose scan is due. For each target, the stored
 * credentials are tried in turn. Each one is checked and then used to fetch organization groups
 * from the API, and a non-empty result is saved. Each target then has its error text, scan time
 * and cleared ScanNow flag saved. Finally the target cache is force-updated so that later runs see
 * the new values.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using PrineMex.Interfaces;
using Ralvorix.EF.Toolkit;
using PrineMex.BL;
using PrineMex.BL.DatabaseCache;
using PrineMex.DL.Infrastructure;
using PrineMex.Domain;
using PrineMex.Domain.ScanningTargets;
using PrineMex.IBL.Helper;
using PrineMex.IBL.VMwareWorkspaceOneUem;
using PrineMex.IDL.ScanningTargets;
using PrineMex.Logging;
using PrineMex.Utilities;
using PrineMex.Utilities.Credentials;
using PrineMex.Utilities.ELinq;
using PrineMex.Utilities.Exceptions;
using PrineMex.Utilities.HttpClient;
using PrineMex.Utilities.Jobs;
using PrineMex.Utilities.Strings;
using Ralvorix.Scanning;

namespace PrineMex.Jobs
{
    public class VMwareWorkspaceOneUemScanningJob : JobDefinition
    {
        private readonly IFirstRunHelper _firstRunHelper;
        private readonly IScanConfig _scanConfiguration;
        private bool _interrupted;
        /// <summary>
        /// Limits the license skip message to one debug line for each period without feature
        /// access.
        /// </summary>
        private bool _unlimitedAssetLicenseBlockMessageLogged;
        private bool _firstRunCompleted;

        private readonly IVMwareWorkspaceOneUemManager _vmwareWorkspaceOneUemManager;
        private readonly IVMwareWorkspaceOneUemScanningTargetRepository _vmwareWorkspaceOneUemScanningTargetRepository;
        private readonly IDateTimeService _dateTimeService;
        private readonly IDbContextFactory _dbContextFactory;

        public VMwareWorkspaceOneUemScanningJob(IScanConfig scanConfiguration, IDbContextFactory dbContextFactory,
            IVMwareWorkspaceOneUemManager vmwareWorkspaceOneUemManager,
            IVMwareWorkspaceOneUemScanningTargetRepository vmwareWorkspaceOneUemScanningTargetRepository, IDateTimeService dateTimeService,
            IAssetFactory assetFactory, IFirstRunHelper firstRunHelper)
            : base(TimeSpan.FromSeconds(10))
        {
            _firstRunHelper = firstRunHelper ?? throw new ArgumentNullException(nameof(firstRunHelper));
            _scanConfiguration = scanConfiguration ?? throw new ArgumentNullException(nameof(scanConfiguration));
            _dbContextFactory = dbContextFactory ?? throw new ArgumentNullException(nameof(dbContextFactory));
            _vmwareWorkspaceOneUemManager = vmwareWorkspaceOneUemManager ??
                          throw new ArgumentNullException(nameof(vmwareWorkspaceOneUemManager));
            _vmwareWorkspaceOneUemScanningTargetRepository = vmwareWorkspaceOneUemScanningTargetRepository ??
                                                throw new ArgumentNullException(
                                                    nameof(vmwareWorkspaceOneUemScanningTargetRepository));
            _dateTimeService = dateTimeService ?? throw new ArgumentNullException(nameof(dateTimeService));
        }

        public override void Execute(JobExecutionResultEventArgs e)
        {
            if (!_firstRunCompleted)
            {
                // Blocks on the first-run task; the flag is set only after the wait succeeds.
                _firstRunHelper.WaitForFirstRun().Wait();

                _firstRunCompleted = true;
            }

            if (_interrupted || _scanConfiguration.TsysAsServersCache.ThisServer == null) return;

            if (_scanConfiguration.LicenseCache.License.HasAccessToFeatures())
            {
                _unlimitedAssetLicenseBlockMessageLogged = false;
                Scan();
            }
            else if (!_unlimitedAssetLicenseBlockMessageLogged)
            {
                Logger.LogSection(LogSection.VMWARE_WORKSPACE_ONE_UEM_SCANNING, LogLevel.DEBUG, @"Skipping VMware Workspace One UEM (AirWatch) Scanning due to outdated unlimited asset license.");
                _unlimitedAssetLicenseBlockMessageLogged = true;
            }
        }

        public void Continue()
        {
            _interrupted = false;
        }

        #region handle scanning targets

        private void Scan()
        {
            try
            {
                // This connection exists only for the stop check and is disposed before any target
                // is handled. Returning here also skips the final "Ended" log line.
                using (var db = DB.Instance.NewDbConnection())
                {
                    DB.Instance.OpenConn(db);
                    if (_scanConfiguration.ShouldStopAssetCreation(db))
                    {
                        return;
                    }
                }

                var targetList = _scanConfiguration.VMwareWorkspaceOneUemScanningTargetCache.CachedItems;
                if (targetList.IsNullOrEmpty() || targetList.Count == 0)
                {
                    return;
                }

                // Keeps only targets that report IsScanNow; the rest are neither touched nor saved
                // this run.
                targetList = targetList.Where(m => m.IsScanNow()).ToList();
                if (targetList.Count == 0)
                {
                    return;
                }

                Logger.LogSection(LogSection.VMWARE_WORKSPACE_ONE_UEM, LogLevel.DEBUG,
                    @"ScanningJob: Trigger VMware Workspace One UEM (AirWatch) scanning");

                HandleTargets(targetList);

                // Reached only when every target was handled. An exception from any target jumps
                // to the catch, which skips both the remaining targets and this cache refresh.
                _scanConfiguration.VMwareWorkspaceOneUemScanningTargetCache.ForceUpdate();
                Logger.LogSection(LogSection.VMWARE_WORKSPACE_ONE_UEM, LogLevel.DEBUG, @"VMware Workspace One UEM (AirWatch) scan completed.");
            }
            catch (Exception ex)
            {
                Logger.LogSection(LogSection.VMWARE_WORKSPACE_ONE_UEM, LogLevel.ERROR, ex);
            }

            // Written after a full pass or a caught exception, but not after the early returns
            // above.
            Logger.LogSection(LogSection.VMWARE_WORKSPACE_ONE_UEM, LogLevel.DEBUG, @"ScanningJob: Ended VMware Workspace One UEM (AirWatch) scanning");
        }

        private void HandleTargets(IList<VMwareWorkspaceOneUemScanningTarget> targets)
        {
            foreach (var target in targets)
            {
                // Cleared first, so that HandleCredentials can tell whether it set an error during
                // this pass.
                target.ErrorText = string.Empty;

                // Stored credentials are mapped to SystemCredential, with a null display name,
                // user name or password turned into an empty string. The API URL and key are
                // carried across.
                var credentials = _scanConfiguration.CredentialManager.GetCredentialsForVMwareWorkspaceOneUemTarget(target.Id).Select(
                    @as => new SystemCredential(@as.DisplayName ?? string.Empty, @as.Username ?? string.Empty,
                            @as.Password == null ? string.Empty : @as.Password.SecureStringToString()) { ApiURL = @as.ApiURL, ApiKey = @as.ApiKey.SecureStringToString()})
                    .ToList();

                if (credentials.IsNullOrEmpty())
                {
                    target.ErrorText = @"No credentials found";
                    Logger.LogSection(LogSection.VMWARE_WORKSPACE_ONE_UEM, LogLevel.ERROR,
                        $"No credentials found for scanning target '{target.Id}'");
                }
                else
                {
                    Logger.LogSection(LogSection.VMWARE_WORKSPACE_ONE_UEM, LogLevel.DEBUG,
                        $"{credentials.Count} credential(s) found for scanning target '{target.Id}'");

                    var credentialValid = false;
                    credentialValid = HandleCredentials(target, credentials, credentialValid);
                    // The generic message is used only when HandleCredentials left no more
                    // specific text, such as a connection error or an exception message.
                    if (!credentialValid && string.IsNullOrWhiteSpace(target.ErrorText))
                    {
                        target.ErrorText = @"No valid credentials found";
                        Logger.LogSection(LogSection.VMWARE_WORKSPACE_ONE_UEM, LogLevel.ERROR,
                            $"No valid or working credentials found for scanning target '{target.Id}'");
                    }
                }

                using var dbContextManager = new ContextManager(_dbContextFactory);

                target.LastScanned = _dateTimeService.GetDatabaseDateTime();
                // ScanNow is cleared and LastScanned is taken from the database clock even when no
                // credential worked.
                target.ScanNow = false;

                // Long messages are cut to their first 500 characters, so a 620-character
                // exception message keeps 500. Null text is left as it is, because the
                // null-conditional comparison is false.
                if (target.ErrorText?.Length > 500)
                {
                    target.ErrorText = target.ErrorText.Substring(0, 500);
                }

                _vmwareWorkspaceOneUemScanningTargetRepository.UpdateAndSave(target, dbContextManager.Context);
            }
        }

        /// <summary>
        /// Tries credentials in list order and returns true as soon as one yields organization
        /// groups that get saved. The incoming credentialValid is the starting value and is
        /// returned unchanged if no credential succeeds.
        /// </summary>
        private bool HandleCredentials(VMwareWorkspaceOneUemScanningTarget target, List<SystemCredential> credentials, bool credentialValid)
        {
            foreach (var credential in credentials )
            {
                var credentialCheckResult = _vmwareWorkspaceOneUemManager.IsValidCredential(credential);
                switch (credentialCheckResult)
                {
                    // A connection error sets the error text and, through the check after the
                    // switch, stops the remaining credentials from being tried.
                    case CredentialCheckResult.ConnectionError:
                        target.ErrorText = @"Could not connect to the VMware Workspace One UEM (AirWatch) API.";
                        break;
                    case CredentialCheckResult.InvalidCredentials:
                    // Invalid and successful checks both go on to a real scan attempt, so the scan
                    // decides whether the credential works.
                    case CredentialCheckResult.Success:
                        try
                        {
                            // Builds a basic-auth style pair: the Base64 of the UTF-8 string
                            // "user:password". User "u" with password "p" gives "dTpw".
                            var pair = Convert.ToBase64String(Encoding.UTF8.GetBytes(credential.Username + ":" + credential.Password));
                            var scanResult = _vmwareWorkspaceOneUemManager.ScanTarget(pair, credential.ApiURL, credential.ApiKey);

                            if (scanResult.OrganizationGroups.IsNullOrEmpty())
                            {
                                // When the result has no organization groups, the loop moves to
                                // the next credential without marking this one valid.
                                continue;
                            }

                            using var dbContext = _dbContextFactory.Create();
                            // The saved groups replace the scanned list on the result, and the
                            // context is disposed when the try block ends.
                            scanResult.OrganizationGroups = _vmwareWorkspaceOneUemManager.SaveVMwareWorkspaceOneUemOrganizationGroups(scanResult.OrganizationGroups, dbContext);
                            credentialValid = true;
                        }
                        catch (VMwareWorkspaceOneUemException) //Swallow error. Invalid credentials.
                        {
                        }
                        catch (Exception e)
                        {
                            // Unexpected errors record their message on the target, and the loop
                            // moves on to the next credential.
                            target.ErrorText = e.Message;
                            Logger.LogSection(LogSection.VMWARE_WORKSPACE_ONE_UEM, LogLevel.ERROR, e);
                        }
                        break;
                }

                if (credentialCheckResult == CredentialCheckResult.ConnectionError || credentialValid)
                {
                    break;
                }
            }

            return credentialValid;
        }
        #endregion
    }

}
