using System.Collections.Generic;
using PrineMex.Domain;

namespace PrineMex.IBL
{
    /// <summary>
    /// This server's rows of the scan queue table (tsysCurrentScans).
    /// </summary>
    public interface IScanProgress
    {
        List<string> IpProcessList { get; }
        void NewScan(string target, bool priority, ScanProgressType scanType, string ipAddress);
        void UpdateScan(string target, ScanProgressType scanType);
        void DeleteScan(string target);
        void ProcessScanQueue(out bool interrupted);
    }
}
