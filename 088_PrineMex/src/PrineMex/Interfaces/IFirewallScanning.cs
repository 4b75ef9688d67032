/*
 * Reads firewall rules for an asset section through the caller's connection.
 */
using System.Data;
using PrineMex.Domain.Scanning;

namespace PrineMex.Interfaces
{
    public interface IFirewallScanning
    {
        void LsFirewallRules(ScanningAsset myScanningAsset, string section, IDbConnection sqlcon);
    }
}
