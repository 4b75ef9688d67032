/*
 * Reads a scanned computer's Windows firewall rules over WMI and appends one row per rule to the
 * caller's table. The scope joins the asset's scan destination with the root\StandardCimv2
 * namespace and uses the asset's WMI options. The query asks for only the five properties that are
 * copied. The table must already have the named columns. Rows are only added, never cleared.
 */
using System.Data;
using System.Management;
using PrineMex.Domain.Scanning;

namespace Ralvorix.IScanning.Windows.FirewallScanning
{
    public interface IFirewallManager
    {
        void GetFirewallRules(ScanningAsset scanningAsset, DataTable firewallRules);
    }

    /// <summary>
    /// The Windows firewall rules of a scanned computer (WMI's MSFT_NetFirewallRule in
    /// root\StandardCimv2), a row of tblFirewallRule each, keyed by the rule's instance id.
    /// </summary>
    public class FirewallManager : IFirewallManager
    {
        public void GetFirewallRules(ScanningAsset scanningAsset, DataTable firewallRules)
        {
            var scope = new ManagementScope(@"\\" + scanningAsset.ScanDestination + @"\root\StandardCimv2", scanningAsset.WmiInfo.Options);
            using (var searcher = new ManagementObjectSearcher(scope, new ObjectQuery("SELECT InstanceID, ElementName, Direction, Action, Enabled FROM MSFT_NetFirewallRule")))
            {
                foreach (ManagementBaseObject rule in searcher.Get())
                {
                    DataRow row = firewallRules.NewRow();
                    row["AssetID"] = scanningAsset.AssetIdNumeric;
                    // The rule's instance id fills both KeyName and FirewallRuleId.
                    row["KeyName"] = row["FirewallRuleId"] = rule["InstanceID"]?.ToString();
                    row["Name"] = rule["ElementName"]?.ToString();
                    row["Direction"] = rule["Direction"]?.ToString();
                    row["Action"] = rule["Action"]?.ToString();
                    row["Enabled"] = rule["Enabled"]?.ToString();
                    firewallRules.Rows.Add(row);
                }
            }
        }
    }
}
