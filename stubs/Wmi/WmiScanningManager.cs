// Stand-in for the WMI computer scan (Windows Management Instrumentation on the scanned Windows
// machines, which can't be had here). The local OS questions are answered from this machine; every
// scan section fails as a WMI connection does when WMI can't be reached, and the caller records the
// error for the asset. What a scan's data needs without WMI is in
// PrineMex/Utilities/Wmi/WmiScanningManager.PushScanning.cs.
using System;
using System.Data;
using PrineMex.Domain.Scanning;
using PrineMex.Interfaces;
using PrineMex.Logging;

namespace PrineMex.Utilities.Wmi
{
    public partial class WmiScanningManager : IWmiScanningManager
    {
        public string GetLocalOSandSPVersionAsString()
        {
            return $"OS: {Environment.OSVersion.VersionString}";
        }

        public string GetLocalOsVersion()
        {
            return Environment.OSVersion.Version.ToString();
        }

        public void GetWindowsVersion(ScanningAsset myScanningAsset, IDbConnection sqlconLSWIndowsversion, LogSection logSection, bool deployment = false)
        {
            // This stub ignores the asset, section, connection and deployment flag, and throws
            // before any WMI query or database write takes place, as every scan section in this
            // class does.
            throw Unavailable();
        }

        public void LSProcess(ScanningAsset myScanningAsset, string section, IDbConnection sqlConnection)
        {
            throw Unavailable();
        }

        public void LSDCOMApplication(ScanningAsset myScanningAsset, string section, IDbConnection sqlConnection)
        {
            throw Unavailable();
        }

        public void LSMemory(ScanningAsset myScanningAsset, string section, IDbConnection sqlConnection)
        {
            throw Unavailable();
        }

        public void LSMemoryArray(ScanningAsset myScanningAsset, string section, IDbConnection sqlConnection)
        {
            throw Unavailable();
        }

        public void LSSystemEnclosure(ScanningAsset myScanningAsset, string section, IDbConnection sqlConnection)
        {
            throw Unavailable();
        }

        public void LSServices(ScanningAsset myScanningAsset, string section, IDbConnection sqlConnection)
        {
            throw Unavailable();
        }

        public void LSCodec(ScanningAsset myScanningAsset, string section, IDbConnection sqlConnection)
        {
            throw Unavailable();
        }

        public void LSDesktopMonitor(ScanningAsset myScanningAsset, string section, IDbConnection sqlConnection)
        {
            throw Unavailable();
        }

        public void LSDesktop(ScanningAsset myScanningAsset, string section, IDbConnection sqlConnection)
        {
            throw Unavailable();
        }

        public void LSBaseboard(ScanningAsset myScanningAsset, string section, IDbConnection sqlConnection)
        {
            throw Unavailable();
        }

        public void LSBattery(ScanningAsset myScanningAsset, string section, IDbConnection sqlConnection)
        {
            throw Unavailable();
        }

        public void LSCDrom(ScanningAsset myScanningAsset, string section, IDbConnection sqlConnection)
        {
            throw Unavailable();
        }

        public void LSCOMApplication(ScanningAsset myScanningAsset, string section, IDbConnection sqlConnection)
        {
            throw Unavailable();
        }

        public void LSComponentcat(ScanningAsset myScanningAsset, string section, IDbConnection sqlConnection)
        {
            throw Unavailable();
        }

        public void LSCompsysprod(ScanningAsset myScanningAsset, string section, IDbConnection sqlConnection)
        {
            throw Unavailable();
        }

        public void LSBios(ScanningAsset myScanningAsset, string section, IDbConnection sqlConnection)
        {
            throw Unavailable();
        }

        public void LSBootconfiguration(ScanningAsset myScanningAsset, string section, IDbConnection sqlConnection)
        {
            throw Unavailable();
        }

        public void LSBus(ScanningAsset myScanningAsset, string section, IDbConnection sqlConnection)
        {
            throw Unavailable();
        }

        public void LSNetwork(ScanningAsset myScanningAsset, string section, IDbConnection sqlConnection)
        {
            throw Unavailable();
        }

        public void LSNetworkAdapter(ScanningAsset myScanningAsset, string section, IDbConnection sqlConnection)
        {
            throw Unavailable();
        }

        public void LSCompSystem(ScanningAsset myScanningAsset, string section, IDbConnection sqlConnection)
        {
            throw Unavailable();
        }

        public void LSGroups(ScanningAsset myScanningAsset, string section, IDbConnection sqlConnection)
        {
            throw Unavailable();
        }

        public void LSOperatingSystem(ScanningAsset myScanningAsset, string section, IDbConnection sqlConnection)
        {
            throw Unavailable();
        }

        public void LSUsers(ScanningAsset myScanningAsset, string section, IDbConnection sqlConnection)
        {
            throw Unavailable();
        }

        public void LSProxy(ScanningAsset myScanningAsset, string section, IDbConnection sqlConnection)
        {
            throw Unavailable();
        }

        public void LSFloppy(ScanningAsset myScanningAsset, string section, IDbConnection sqlConnection)
        {
            throw Unavailable();
        }

        public void LSShares(ScanningAsset myScanningAsset, string section, IDbConnection sqlConnection)
        {
            throw Unavailable();
        }

        public void LSAutorun(ScanningAsset myScanningAsset, string section, IDbConnection sqlConnection)
        {
            throw Unavailable();
        }

        public void LSHarddisk(ScanningAsset myScanningAsset, string section, IDbConnection sqlConnection)
        {
            throw Unavailable();
        }

        public void LSPrinters(ScanningAsset myScanningAsset, string section, IDbConnection sqlConnection)
        {
            throw Unavailable();
        }

        public void LSVideoController(ScanningAsset myScanningAsset, string section, IDbConnection sqlConnection)
        {
            throw Unavailable();
        }

        public void LSUSBController(ScanningAsset myScanningAsset, string section, IDbConnection sqlConnection)
        {
            throw Unavailable();
        }

        public void LSTapeDrive(ScanningAsset myScanningAsset, string section, IDbConnection sqlConnection)
        {
            throw Unavailable();
        }

        public void LSSoundDevice(ScanningAsset myScanningAsset, string section, IDbConnection sqlConnection)
        {
            throw Unavailable();
        }

        public void LSSerialPort(ScanningAsset myScanningAsset, string section, IDbConnection sqlConnection)
        {
            throw Unavailable();
        }

        public void LSSCSIController(ScanningAsset myScanningAsset, string section, IDbConnection sqlConnection)
        {
            throw Unavailable();
        }

        public void LSQuickFixEngineering(ScanningAsset myScanningAsset, string section, IDbConnection sqlConnection)
        {
            throw Unavailable();
        }

        public void LSPOTSModem(ScanningAsset myScanningAsset, string section, IDbConnection sqlConnection)
        {
            throw Unavailable();
        }

        public void LSProcessor(ScanningAsset myScanningAsset, string section, IDbConnection sqlConnection)
        {
            throw Unavailable();
        }

        public void LSPortConnector(ScanningAsset myScanningAsset, string section, IDbConnection sqlConnection)
        {
            throw Unavailable();
        }

        public void LSPortableBattery(ScanningAsset myScanningAsset, string section, IDbConnection sqlConnection)
        {
            throw Unavailable();
        }

        public void LSPointingDevice(ScanningAsset myScanningAsset, string section, IDbConnection sqlConnection)
        {
            throw Unavailable();
        }

        public void LSPCMCIAController(ScanningAsset myScanningAsset, string section, IDbConnection sqlConnection)
        {
            throw Unavailable();
        }

        public void LSParallelPort(ScanningAsset myScanningAsset, string section, IDbConnection sqlConnection)
        {
            throw Unavailable();
        }

        public void LSPageFile(ScanningAsset myScanningAsset, string section, IDbConnection sqlConnection)
        {
            throw Unavailable();
        }

        public void LSOSRecoveryConfiguration(ScanningAsset myScanningAsset, string section, IDbConnection sqlConnection)
        {
            throw Unavailable();
        }

        public void LSOnBoardDevice(ScanningAsset myScanningAsset, string section, IDbConnection sqlConnection)
        {
            throw Unavailable();
        }

        public void LSNetworkClient(ScanningAsset myScanningAsset, string section, IDbConnection sqlConnection)
        {
            throw Unavailable();
        }

        public void LSKeyboard(ScanningAsset myScanningAsset, string section, IDbConnection sqlConnection)
        {
            throw Unavailable();
        }

        public void LSInfraredDevice(ScanningAsset myScanningAsset, string section, IDbConnection sqlConnection)
        {
            throw Unavailable();
        }

        public void LSIDEController(ScanningAsset myScanningAsset, string section, IDbConnection sqlConnection)
        {
            throw Unavailable();
        }

        public void LSEnvironment(ScanningAsset myScanningAsset, string section, IDbConnection sqlConnection)
        {
            throw Unavailable();
        }

        public void LSDisplaycontrconf(ScanningAsset myScanningAsset, string section, IDbConnection sqlConnection)
        {
            throw Unavailable();
        }

        public void LSDisplayconf(ScanningAsset myScanningAsset, string section, IDbConnection sqlConnection)
        {
            throw Unavailable();
        }

        public void LSDiskPartition(ScanningAsset myScanningAsset, string section, IDbConnection sqlConnection)
        {
            throw Unavailable();
        }

        public void LSUsersInGroup(ScanningAsset myScanningAsset, string section, IDbConnection sqlConnection)
        {
            throw Unavailable();
        }

        public void LSVolume(ScanningAsset myScanningAsset, string section, IDbConnection sqlConnection)
        {
            throw Unavailable();
        }

        public void LSUptime(ScanningAsset myScanningAsset, IDbConnection sqlConnection)
        {
            throw Unavailable();
        }

        public void GetWmiEncryptableVolume(ScanningAsset myScanningAsset, string section, IDbConnection sqlConnection)
        {
            throw Unavailable();
        }

        public void GetWmiTpm(ScanningAsset myScanningAsset, string section, IDbConnection sqlConnection)
        {
            throw Unavailable();
        }

        public void GetWmiAntivirus(ScanningAsset myScanningAsset, string section, IDbConnection sqlConnection)
        {
            throw Unavailable();
        }

        public void GetWmiWinSat(ScanningAsset myScanningAsset, string section, IDbConnection sqlConnection)
        {
            throw Unavailable();
        }

        public string GetDateFromFileTime(string date)
        {
            return long.TryParse(date, out long fileTime) ? DateTime.FromFileTime(fileTime).ToString("yyyy-MM-dd HH:mm:ss") : date;
        }

        /// <summary>
        /// A serial that is reported as hexadecimal text ("4142" for "AB") in its readable form;
        /// any other serial as it is.
        /// </summary>
        public string FixHexadecimalSerial(string serial)
        {
            if (string.IsNullOrEmpty(serial) || serial.Length % 2 != 0)
            {
                return serial;
            }

            var text = new System.Text.StringBuilder();

            for (int i = 0; i < serial.Length; i += 2)
            {
                if (!byte.TryParse(serial.Substring(i, 2), System.Globalization.NumberStyles.HexNumber, null, out byte value) || value < 32 || value > 126)
                {
                    return serial;
                }

                text.Append((char)value);
            }

            return text.ToString().Trim();
        }

        public void GetWmiMsSystemInformation(ScanningAsset scanningAsset, string section, IDbConnection sqlConnection)
        {
            throw Unavailable();
        }

        public void LSFeature(ScanningAsset myScanningAsset, string section, IDbConnection sqlConnection)
        {
            throw Unavailable();
        }

        public void LSUSBDevices(ScanningAsset myScanningAsset, string section, IDbConnection sqlConnection)
        {
            throw Unavailable();
        }

        public void LSSQLServer(ScanningAsset myScanningAsset, string section, IDbConnection sqlConnection)
        {
            throw Unavailable();
        }

        public void LSWindowsCluster(ScanningAsset myScanningAsset, string section, IDbConnection sqlConnection)
        {
            throw Unavailable();
        }

        private static Exception Unavailable()
        {
            return new PlatformNotSupportedException("WMI is not available on this machine");
        }
    }
}
