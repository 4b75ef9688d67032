namespace PrineMex.Domain
{
    public enum ScanItemMode
    {
        None,
        Interval,
        /// <summary>Scanned by the service (1), also with the AD import (3).</summary>
        Normal = 1,
        NormalAndADImport = 3,
        /// <summary>Not scanned (2); scanned by agents only (4), or by every scan but the agents (5).</summary>
        IgnoreScanning = 2,
        DoOnlyLsAgentScans = 4,
        DoOnlyExternalScans = 5
    }
}
