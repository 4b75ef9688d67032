/*
 * Registry-based scans for an asset section, plus single-value remote reads returned as strings.
 * Section methods take the asset, a section name and the caller's connection. CheckAutorun needs
 * only the asset.
 */
using System.Data;
using PrineMex.Domain.Scanning;
using PrineMex.Utilities;

namespace PrineMex.Interfaces
{
    public interface IRegistryScanning
    {
        bool CheckAutorun(ScanningAsset myScanningAsset);
        void LSIEActiveX(ScanningAsset myScanningAsset, string section, IDbConnection sqlcon);
        void LSIEExtensions(ScanningAsset myScanningAsset, string section, IDbConnection sqlcon);
        void LSIEBars(ScanningAsset myScanningAsset, string section, IDbConnection sqlcon);
        void LSIEBHO(ScanningAsset myScanningAsset, string section, IDbConnection sqlcon);
        void LSMappeddrives(ScanningAsset myScanningAsset, string section, IDbConnection sqlcon);
        /// <summary>
        /// Takes the hive as a RegHive enum value.
        /// </summary>
        string GetRemoteVariable(ScanningAsset myScanningAsset, RegHive hiveKey, string key, string value);
        /// <summary>
        /// The DWORD and QWORD variants take the hive as a raw uint instead, and still return a
        /// string.
        /// </summary>
        string GetRemoteVariableDWORD(ScanningAsset myScanningAsset, uint hiveKey, string key, string value);
        string GetRemoteVariableQWORD(ScanningAsset myScanningAsset, uint hiveKey, string key, string value);
        void LSRegistry(ScanningAsset myScanningAsset, string section, IDbConnection sqlcon);
    }
}
