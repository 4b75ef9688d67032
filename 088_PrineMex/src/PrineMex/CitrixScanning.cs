/*
 * Scans a virtualization host pool through its management API and records the outcome.
 * ScanXenserver loads the pool stored for the device and tries each stored Citrix credential
 * against it. It then either saves the pool returned by the master, hands off to ScanNonMaster to
 * find a master among the stored pool's other hosts, marks the asset as having no master, or
 * records a failed attempt with the credentials that lacked rights. TestConnectionStart wraps
 * every connection attempt and only passes a pool back on success. One database context per scan
 * is shared by every write.
 */
using PrineMex.BL;
using Ralvorix.EF.Toolkit;
using PrineMex.Domain.Citrix;
using PrineMex.Domain.Enums;
using PrineMex.Domain.Scanning;
using PrineMex.IBL;
using PrineMex.IBL.Citrix;
using PrineMex.IDL;
using PrineMex.Logging;
using PrineMex.Utilities.Citrix;
using PrineMex.Utilities.Credentials;
using PrineMex.Utilities.Validation.Mac;
using LogLevel = PrineMex.Logging.LogLevel;
using System.Collections.Generic;
using System;
using System.Linq;
using PrineMex.ISA;
using static PrineMex.Utilities.Strings.MyStrings;

namespace PrineMex
{
    public sealed class CitrixScanning : ICitrixScanning
    {
        /// <summary>
        /// Asset type looked up in the configured exclusion list; the result is passed to every
        /// save.
        /// </summary>
        private const int VirtualHostAssetType = 72;

        private readonly IScanConfig _scanConfig;
        private readonly ICitrixManager _citrixManager;
        private readonly IDbContextFactory _dbContextFactory;
        private readonly ICitrixClient _citrixClient;

        public CitrixScanning(IScanConfig scanConfig, ICitrixManager citrixManager, IDbContextFactory dbContextFactory, ICitrixClient citrixClient)
        {
            _scanConfig = scanConfig ?? throw new ArgumentNullException(nameof(scanConfig));
            _citrixManager = citrixManager ?? throw new ArgumentNullException(nameof(citrixManager));
            _dbContextFactory = dbContextFactory ?? throw new ArgumentNullException(nameof(dbContextFactory));
            _citrixClient = citrixClient ?? throw new ArgumentNullException(nameof(citrixClient));
        }

        /// <summary>
        /// Nothing is written when the stored pool lists this device's MAC on a host that is not
        /// the master: the outer check is false, and only the start and end lines are logged.
        /// </summary>
        public void ScanXenserver(IScanningAsset myDevice, KeyRing credentials)
        {
            Logger.LogSection(LogSection.CitrixV2, LogLevel.High, myDevice, $"Starting Xen Management API scan.");
            using (var dbContext = _dbContextFactory.Create())
            {
                var citrixCredentials = credentials.Get(CredentialType.Citrix);
                try
                {
                    var oldPool = _citrixManager.GetOldPool(myDevice.AssetID, myDevice.Mac, myDevice.IpAddress, dbContext);

                    // Null when no pool is stored or no stored host carries this MAC; both cases
                    // are scanned as if the device were the master.
                    var masterHost = oldPool?.GetHostsByMac(myDevice.Mac).FirstOrDefault();
                    string finalIp = "";
                    // Display names of credentials rejected as unprivileged, passed on to the
                    // failure records.
                    var botchedCredentials = new List<string>();
                    if (masterHost == null || masterHost.IsMaster)
                    {
                        // Starts as ClientFailure, so with no Citrix credentials the loop never
                        // runs and the scan falls through to the failure records.
                        Tuple<CitrixConnectionResult, CitrixPool> newPool =
                            new Tuple<CitrixConnectionResult, CitrixPool>(CitrixConnectionResult.ClientFailure, null);

                        foreach (var citrixCredential in citrixCredentials)
                        {
                            Logger.LogSection(LogSection.CitrixV2, LogLevel.High, myDevice, $"Xen Management API scan started with credential: '{citrixCredential.DisplayName}'.");
                            newPool = TestConnectionStart(myDevice.IpAddress, citrixCredential.Username, citrixCredential.Password.SecureStringToString());
                            if (newPool.Item1 == CitrixConnectionResult.Success)
                            {
                                Logger.LogSection(LogSection.CitrixV2, LogLevel.High, myDevice, $"Xen Management API scan successful.");
                                finalIp = myDevice.IpAddress;
                            }
                            if (newPool.Item1 == CitrixConnectionResult.UnprivilegedCredentials)
                            {
                                Logger.LogSection(LogSection.CitrixV2, LogLevel.High, myDevice, $"Xen Management API scan: unable to connect with credential: '{citrixCredential.DisplayName}'.");
                                botchedCredentials.Add(citrixCredential.DisplayName);
                            }
                            // Stops at the first credential that either worked or reached a host
                            // that answered it is not the master. Any other outcome moves on to
                            // the next credential, so newPool ends up holding the last attempt's
                            // result.
                            if (newPool.Item1 == CitrixConnectionResult.NotAMaster || newPool.Item1 == CitrixConnectionResult.Success)
                            {
                                break;
                            }
                        }
                        // Computed once after the loop and passed to every save path.
                        var isAssetExcluded = _scanConfig.TsysAssetTypeExclude.GetData(VirtualHostAssetType) != null;

                        if (newPool.Item1 == CitrixConnectionResult.Success)
                        {
                            _citrixManager.SavePool(oldPool, newPool.Item2, finalIp, _scanConfig.ThisServer,
                                _scanConfig.ServiceVersion, _scanConfig.TsysIPLocations, isAssetExcluded, dbContext);
                            return;
                        }
                        if (newPool.Item1 == CitrixConnectionResult.NotAMaster)
                        {
                            // Only when the stored pool named this device as master does the scan
                            // look for a new master among the other hosts; otherwise the asset is
                            // marked as having no master.
                            if (masterHost != null && masterHost.IsMaster)
                            {
                                ScanNonMaster(_citrixManager, oldPool, myDevice, _scanConfig.ThisServer, _scanConfig.ServiceVersion,
                                    _scanConfig.TsysIPLocations, isAssetExcluded, dbContext);
                            }
                            else
                            {
                                // AssetID is parsed as an integer here; a non-numeric ID throws
                                // and ends in the catch below.
                                _citrixManager.NoMaster(int.Parse(myDevice.AssetID), dbContext);
                            }
                            return;
                        }
                        // Reached on any outcome other than Success or NotAMaster. An existing
                        // pool gets its last-tried record updated; otherwise the failure is
                        // recorded against the asset.
                        if (oldPool != null)
                        {
                            _citrixManager.SetPoolLastTried(oldPool, dbContext, botchedCredentials);
                        }
                        else
                        {
                            _citrixManager.CannotCreatePool(int.Parse(myDevice.AssetID), dbContext, botchedCredentials);
                        }
                    }

                }
                catch (Exception e)
                {
                    // Errors whose message contains this text go to the Citrix log section, and
                    // all others are logged as info. Either way the exception is not rethrown, and
                    // finally still writes the end line.
                    if (e.Message.Contains("Multiplicity constraint violated"))
                    {
                        Logger.LogSection(LogSection.CitrixV2, LogLevel.High, myDevice, e.Message);
                    }
                    else
                    {
                        Logger.Info(e, "Error during scan xenserver");
                    }
                    return;
                }
                finally
                {
                    Logger.LogSection(LogSection.CitrixV2, LogLevel.High, myDevice, $"Ending Xen Management API scan.");
                }
            }

        }

        private Tuple<CitrixConnectionResult, CitrixPool> TestConnectionStart(string ip, string username, string password)
        {
            // The start time comes from the database and is passed to the client together with the
            // MAC blacklist filter from ServiceStart's configuration.
            var started = PrineMex.DL.Infrastructure.DB.Instance.GetDBDate();
            CitrixConnectionResult connectionResult = default;
            var result = _citrixClient.ScanCitrix(ip, username, password, ServiceStart.ScanConfig.MacAddressBlackListFilter, started,
                ref connectionResult);


            // Any result other than Success returns a null pool, even if the client produced one.
            if (connectionResult != CitrixConnectionResult.Success)
            {
                return new Tuple<CitrixConnectionResult, CitrixPool>(connectionResult, null);
            }
            return new Tuple<CitrixConnectionResult, CitrixPool>(connectionResult, result);
        }

        /// <summary>
        /// Walks the stored pool's hosts looking for the new master, trying the credentials looked
        /// up for each interface's IP and MAC.
        /// </summary>
        private void ScanNonMaster(ICitrixManager citrixManager, CitrixPool pool, IScanningAsset myDevice, string thisServer, string serviceVersion, ITsysIpLocations tsysIpLocations, bool isAssetExcluded, IDbContext dbContext)
        {
            Logger.LogSection(LogSection.CitrixV2, LogLevel.High, myDevice, $"Xen Management API: looking for the pool master.");
            var newPool = new Tuple<CitrixConnectionResult, CitrixPool>(CitrixConnectionResult.ClientFailure, null);
            var finalIp = string.Empty;
            var botchedCredentials = new List<string>();
            foreach (var citrixHost in pool.Hosts)
            {
                // Hosts already flagged as master are unflagged and not tried; a host is flagged
                // again only when one of its interfaces answers with Success.
                if (citrixHost.IsMaster)
                {
                    citrixHost.IsMaster = false;
                    continue;
                }
                foreach (var physicalInterface in citrixHost.PhysicalInterfaces)
                {
                    var credentialsForIp = _scanConfig.CredentialManager.GetAllCredentialsForIp(physicalInterface.Ip, LogSection.CitrixV2, physicalInterface.Mac);
                    var citrixCredentials = credentialsForIp.Get(CredentialType.Citrix);

                    foreach (var citrixCredential in citrixCredentials)
                    {
                        newPool = TestConnectionStart(physicalInterface.Ip, citrixCredential.Username, citrixCredential.Password.SecureStringToString());
                        if (newPool.Item1 == CitrixConnectionResult.Success)
                        {
                            citrixHost.IsMaster = true;
                            finalIp = physicalInterface.Ip;
                        }
                        if (newPool.Item1 == CitrixConnectionResult.UnprivilegedCredentials)
                        {
                            botchedCredentials.Add(citrixCredential.DisplayName);
                        }
                        if (newPool.Item1 == CitrixConnectionResult.NotAMaster ||
                            newPool.Item1 == CitrixConnectionResult.Success)
                        {
                            break;
                        }
                    }

                    // NotAMaster leaves this host's remaining interfaces untried and moves on to
                    // the next host; only Success stops the host loop.
                    if (newPool.Item1 == CitrixConnectionResult.NotAMaster ||
                        newPool.Item1 == CitrixConnectionResult.Success)
                    {
                        break;
                    }
                }

                if (newPool.Item1 == CitrixConnectionResult.Success)
                {
                    break;
                }
            }
            // Item2 is non-null only after a Success, because TestConnectionStart drops the pool
            // otherwise. For example, if every host answers NotAMaster, the pool is only marked as
            // last tried, along with the rejected credentials.
            if (newPool.Item2!=null)
                citrixManager.SavePool(pool, newPool.Item2, finalIp, thisServer, serviceVersion, tsysIpLocations, isAssetExcluded,
                    dbContext);
            else
            {
                citrixManager.SetPoolLastTried(pool, dbContext, botchedCredentials);
            }
            
        }

        /// <summary>
        /// Passes straight through to the manager's overload that takes only an IP address,
        /// separate from the scan flow above.
        /// </summary>
        public void SetPoolLastTried(string ipAddress, IDbContext dbContext)
        {
            _citrixManager.SetPoolLastTried(ipAddress, dbContext);
        }
    }

}
