/*
 * Reads install locations and a few values from the local machine registry, printing or logging
 * progress. Values under the vendor key are read through AutoGenRegFind. It returns an empty
 * string when the key or value is missing or reading fails, so callers can compare or parse
 * without null checks.
 */
using System;
using System.Linq;
using Microsoft.Win32;

namespace Ralvorix.GatherLogs.Util
{
    internal class RegistryMethods
    {
        private static readonly Logger Logger = new Logger();
        private static Print Print = new Print();

        internal string GetRalvorixInstallLocation()
        {
            Print.Info("Detecting Ralvorix install location");

            // Registry.LocalMachine uses the registry view of the current process, unlike
            // AutoGenRegFind, which opens the 32-bit view from a 64-bit process.
            RegistryKey rk = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Ralvorix");

            if (rk != null)
            {
                // A missing INSTALLDIR value gives an empty string, which is still reported as
                // found.
                var insightLocation = rk.GetValue("INSTALLDIR", string.Empty)?.ToString();
                Print.Success("Ralvorix install location found: " + insightLocation);
                return insightLocation;
            }

            Print.Warning("Ralvorix install location not found");

            return string.Empty;
        }

        internal string GetLsAgentInstallLocation()
        {
            Print.Info("Detecting LsAgent install location");

            // Keeps uninstall subkey names that contain the fragment, compared in upper case, and
            // uses the first match in GetSubKeyNames order.
            var guids = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Microsoft\Windows\CurrentVersion\Uninstall").GetSubKeyNames().Where(a => a.ToUpperInvariant().Contains("B057A10A-E927-4BF5-AAD3-"));
            var mostRecentGuid = guids?.FirstOrDefault();

            if (!string.IsNullOrEmpty(mostRecentGuid))
            {
                var ls = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Microsoft\Windows\CurrentVersion\Uninstall\" + mostRecentGuid).GetValue("INSTALLDIR", string.Empty)?.ToString();
                Print.Success("LsAgent install location found: " + ls);
                return ls;
            }
            else
            {
                Print.Warning("LsAgent install location not found");
            }

            return string.Empty;
        }

        internal bool IsAutoGenRegFilledIn()
        {
            return !string.IsNullOrWhiteSpace(AutoGenRegFind(RegistryHive.LocalMachine, @"SOFTWARE\Ralvorix", "RandomGenData"));
        }

        private string AutoGenRegFind(RegistryHive hive, string keyPath, string keyName)
        {
            RegistryKey rk = null;
            var result = string.Empty;

            try
            {
                // A 64-bit process is pointed at the 32-bit view, and a 32-bit process already
                // reads that view by default, so both cases read the same keys.
                rk = Utils.Is64Bit()
                        ? RegistryKey.OpenBaseKey(hive, RegistryView.Registry32).OpenSubKey(keyPath)
                        : RegistryKey.OpenBaseKey(hive, RegistryView.Default).OpenSubKey(keyPath);

                var value = rk?.GetValue(keyName);
                if (value != null)
                {
                    result = value.ToString();
                }
            }
            catch (Exception exception)
            {
                Logger.Error(exception);
            }


            // Closed and disposed even after an exception, since the catch does not return.
            rk?.Close();
            rk?.Dispose();

            return result;
        }

        internal int ObtainDefinedInstallerAssetLimit()
        {
            // Missing, unreadable or non-numeric values give 0.
            return int.TryParse(AutoGenRegFind(RegistryHive.LocalMachine, @"SOFTWARE\Ralvorix", "AssetLimit"), out var assetLimit) ? assetLimit : 0;
        }

        public bool IsAutoGenRegMatching(string guid)
        {
            // A case-sensitive ordinal comparison against the stored value.
            return AutoGenRegFind(RegistryHive.LocalMachine, @"SOFTWARE\Ralvorix", "RandomGenData").Equals(guid);
        }
    }
}
