/*
 * Tracks scans keyed by a target string. NewScan opens an entry, UpdateScan passes a new progress
 * type for it, and DeleteScan removes it. Assets are queued separately with a priority flag.
 */
using System.Collections.Generic;
using PrineMex.Domain;
using PrineMex.Domain.Scanning;

namespace PrineMex.Helper
{
    public interface IScanProgressManager
    {
        List<string> IpProcessList { get; }
        void NewScan(string target, bool priority, ScanProgressType scanType, string ipAddress);
        void UpdateScan(string target, ScanProgressType scanType);
        void DeleteScan(string target);
        void AddComputerToQueue(ScanningAsset myScanningAsset, bool priority);
    }
}
