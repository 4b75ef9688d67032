/*
 * Per-computer scanning steps: initialising an asset, checking exclusions and WMI access,
 * resolving and comparing addresses, and writing last-seen, last-tried and last-scan markers. Most
 * calls take the asset and a caller-owned database connection. Several merge or rename checks work
 * on the concrete ScanningAsset. The access checks take a caller-supplied predicate that decides
 * success.
 */
using System;
using System.Data;
using System.Net;
using PrineMex.Domain.Deployment;
using PrineMex.Domain.Scanning;
using PrineMex.Logging;
using PrineMex.Utilities.BaseClasses;
using PrineMex.Threading;

namespace PrineMex.Interfaces
{
    public interface IComputerScanning
    {
        /// <summary>
        /// Takes one ThreadInfo, so each scan thread is handed its own descriptor.
        /// </summary>
        void ScanOneComputer(ThreadInfo myThreadInfo);
        void AwsAssetCheckAndMerge(ScanningAsset myScanningAsset, IDbConnection sqlConThread);
        /// <summary>
        /// Takes the name, domain and address as plain strings, so it can run before any asset
        /// object exists.
        /// </summary>
        bool AssetIsExcluded(string assetName, string domain, string ipAddress);
        void DeleteUnknownDevice(ScanningAsset myScanningAsset, IDbConnection SQLcon);
        /// <summary>
        /// Returns a ScanningAsset, which may or may not be the instance passed in.
        /// </summary>
        ScanningAsset InitAsset(ScanningAsset myScanningAsset, IDbConnection sqlcon);
        void WriteLastSeen(IScanningAsset myScanningAsset, IDbConnection sqlcon);
        void WriteLastPerformanceScan(IScanningAsset myScanningAsset, IDbConnection sqlcon);
        void InsertCompCustomTable(IScanningAsset myScanningAsset, IDbConnection sqlcon);
        bool IsAssetValidForEventLogOnly(IScanningAsset myScanningAsset, IDbConnection sqlcon);
        bool GetComputernameForLsTrigger(IScanningAsset myScanningAsset, IDbConnection sqlcon);
        void WriteLastTried(IScanningAsset myScanningAsset, IDbConnection sqlcon);
        void WriteLastTriedForLsTrigger(IScanningAsset myScanningAsset, IDbConnection sqlcon);
        void UpdateLastScan(IScanningAsset myScanningAsset, string section, DateTime startdate, IDbConnection sqlcon);
        void WriteScannedBy(IScanningAsset myScanningAsset, IDbConnection sqlcon);
        /// <summary>
        /// checkFunction is supplied by the caller, so the rule for a passing access check lives
        /// with the caller.
        /// </summary>
        bool CheckWMIAccessIP(IScanningAsset myScanningAsset, Func<IScanningAsset, bool> checkFunction);
        /// <summary>
        /// Returns object, so callers must cast the result before using it as an address.
        /// </summary>
        object GetClosestLocalIP(IPAddress remoteIP);
        IPAddress GetNextHop(IPAddress destination);
        bool NameResolvesToCorrectIP(string hostname, string ipaddress);
        /// <summary>
        /// Returns a DeploymentAccess instead of a bool. Its predicate takes the concrete
        /// ScanningAsset, unlike the IScanningAsset predicate of CheckWMI.
        /// </summary>
        DeploymentAccess DeploymentCheckWmi(string wmisection, ScanningAsset myScanningAsset, IDbConnection sqlcon, Func<ScanningAsset, bool> checkFunction, DeploymentPackage deploymentPackage, DeploymentLogging deploymentLogging);
        bool CheckWMI(string wmisection, IScanningAsset myScanningAsset, IDbConnection sqlcon, Func<IScanningAsset, bool> checkFunction);
        bool CheckWMIInitialAccessOK(IScanningAsset myScanningAsset);
        void DeleteOldScanErrors(IScanningAsset myScanningAsset, IDbConnection sqlCon);
        void DeleteLastScanned(IScanningAsset myScanningAsset, IDbConnection sqlcon);
        void WritePremiumOnly(IScanningAsset myScanningAsset, IDbConnection sqlcon);
        void MakeAssetActive(IScanningAsset myScanningAsset, IDbConnection sqlcon);
        void GetAssetIDFromAssetUnique(IScanningAsset myScanningAsset, IDbConnection sqlcon);
        (bool, string) CompareIpAddressFromFQDNAndName(string fqdn, string name);
        /// <summary>
        /// Returns nothing, so any address found must land on the asset itself. RefreshIpAddress
        /// below returns a string instead.
        /// </summary>
        void GetIpAddress(ScanningAsset myScanningAsset);
        string RefreshIpAddress(ScanningAsset myScanningAsset);
        void CheckRenamedComputer(ScanningAsset scanningAsset, IDbConnection conn);
        void CheckAndMergeHyperVGuestVmIntoWindowsAsset(ScanningAsset scanningAsset, IDbConnection conn);
        void CheckAndMergeAzureAssetIntoWindowsAsset(ScanningAsset scanningAsset, IDbConnection conn);
        void CheckAndMergeAzureAdAssetIntoWindowsAsset(ScanningAsset scanningAsset, IDbConnection conn);
        /// <summary>
        /// The log section defaults to LogSection.Scanning when the caller omits it.
        /// </summary>
        bool CheckNewerScan(ScanningAsset scanningAsset, DateTime date, IDbConnection conn, LogSection logSection = LogSection.Scanning);
    }
}
