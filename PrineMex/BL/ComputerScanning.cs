/*
 * The computer (WMI) scan of Windows machines, as far as the IP scan and the dispatcher use it: the
 * WMI access check of an address and the removal of an asset's old scan errors (the steps that an
 * agent's scan takes are in ComputerScanning.PushScanning.cs). The WMI scan itself
 * (ScanOneComputer and the steps it is made of) is no file of this build, and Mono's
 * System.Management answers every WMI connection with NotImplementedException: a queued computer is
 * logged as not scanned, and the other steps throw NotSupportedException.
 */
using System;
using System.Data;
using System.Management;
using System.Net;
using PrineMex.DL.Infrastructure;
using PrineMex.Domain.Deployment;
using PrineMex.Domain.Scanning;
using PrineMex.Interfaces;
using PrineMex.Logging;
using PrineMex.Threading;

namespace PrineMex.BL
{
    public partial class ComputerScanning : IComputerScanning
    {
        private const string NotInBuild = "The computer (WMI) scan is not in this build";

        public void ScanOneComputer(ThreadInfo myThreadInfo)
        {
            Logger.LogSection(LogSection.Scanning, LogLevel.Warn, myThreadInfo.ScanningAsset, NotInBuild + ": not scanned");
        }

        /// <summary>
        /// Whether the check passes for the asset (the caller's WMI check).
        /// </summary>
        public bool CheckWMIAccessIP(IScanningAsset myScanningAsset, Func<IScanningAsset, bool> checkFunction)
        {
            return checkFunction(myScanningAsset);
        }

        /// <summary>
        /// Whether root\cimv2 of the asset's address can be connected to; the connected scope is kept on the asset.
        /// </summary>
        public bool CheckWMIInitialAccessOK(IScanningAsset myScanningAsset)
        {
            if (!(myScanningAsset is ScanningAsset asset))
            {
                return false;
            }

            try
            {
                var scope = new ManagementScope(@"\\" + asset.IpAddress + @"\root\cimv2", asset.WmiInfo.Options);
                scope.Connect();
                asset.WmiInfo.OmsWMI = scope;
                return scope.IsConnected;
            }
            catch (Exception ex) when (ex is ManagementException || ex is UnauthorizedAccessException || ex is System.Runtime.InteropServices.COMException || ex is NotImplementedException)
            {
                Logger.LogSection(LogSection.IPScanWindows, LogLevel.Trace, myScanningAsset, "WMI access failed: " + ex.Message);
                return false;
            }
        }

        /// <summary>
        /// Removes the errors that earlier scans of the asset left (tblerrors).
        /// </summary>
        public void DeleteOldScanErrors(IScanningAsset myScanningAsset, IDbConnection sqlCon)
        {
            DB.Instance.OpenConn(sqlCon);
            DB.Instance.ExecuteNonQuery(sqlCon, "DELETE FROM tblerrors WHERE AssetID = @assetid", DB.Instance.NewDBParameter("@assetid", myScanningAsset.AssetIdNumeric));
        }


        public bool AssetIsExcluded(string assetName, string domain, string ipAddress) => throw new NotSupportedException(NotInBuild);

        public void DeleteUnknownDevice(ScanningAsset myScanningAsset, IDbConnection SQLcon) => throw new NotSupportedException(NotInBuild);


        public void WriteLastSeen(IScanningAsset myScanningAsset, IDbConnection sqlcon) => throw new NotSupportedException(NotInBuild);

        public void WriteLastPerformanceScan(IScanningAsset myScanningAsset, IDbConnection sqlcon) => throw new NotSupportedException(NotInBuild);


        public bool IsAssetValidForEventLogOnly(IScanningAsset myScanningAsset, IDbConnection sqlcon) => throw new NotSupportedException(NotInBuild);

        public bool GetComputernameForLsTrigger(IScanningAsset myScanningAsset, IDbConnection sqlcon) => throw new NotSupportedException(NotInBuild);

        public void WriteLastTried(IScanningAsset myScanningAsset, IDbConnection sqlcon) => throw new NotSupportedException(NotInBuild);

        public void WriteLastTriedForLsTrigger(IScanningAsset myScanningAsset, IDbConnection sqlcon) => throw new NotSupportedException(NotInBuild);

        public void UpdateLastScan(IScanningAsset myScanningAsset, string section, DateTime startdate, IDbConnection sqlcon) => throw new NotSupportedException(NotInBuild);

        public void WriteScannedBy(IScanningAsset myScanningAsset, IDbConnection sqlcon) => throw new NotSupportedException(NotInBuild);

        public object GetClosestLocalIP(IPAddress remoteIP) => throw new NotSupportedException(NotInBuild);

        public IPAddress GetNextHop(IPAddress destination) => throw new NotSupportedException(NotInBuild);

        public bool NameResolvesToCorrectIP(string hostname, string ipaddress) => throw new NotSupportedException(NotInBuild);

        public DeploymentAccess DeploymentCheckWmi(string wmisection, ScanningAsset myScanningAsset, IDbConnection sqlcon, Func<ScanningAsset, bool> checkFunction, DeploymentPackage deploymentPackage, DeploymentLogging deploymentLogging) => throw new NotSupportedException(NotInBuild);

        public bool CheckWMI(string wmisection, IScanningAsset myScanningAsset, IDbConnection sqlcon, Func<IScanningAsset, bool> checkFunction) => throw new NotSupportedException(NotInBuild);

        public void DeleteLastScanned(IScanningAsset myScanningAsset, IDbConnection sqlcon) => throw new NotSupportedException(NotInBuild);

        public void WritePremiumOnly(IScanningAsset myScanningAsset, IDbConnection sqlcon) => throw new NotSupportedException(NotInBuild);



        public (bool, string) CompareIpAddressFromFQDNAndName(string fqdn, string name) => throw new NotSupportedException(NotInBuild);

        public void GetIpAddress(ScanningAsset myScanningAsset) => throw new NotSupportedException(NotInBuild);

        public string RefreshIpAddress(ScanningAsset myScanningAsset) => throw new NotSupportedException(NotInBuild);





    }
}
