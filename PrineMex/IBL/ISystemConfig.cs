using System;

namespace PrineMex.IBL
{
    /// <summary>
    /// Settings of the installation (tsysConfig) that the start writes.
    /// </summary>
    public interface ISystemConfig
    {
        int Schemaversion { set; }
        DateTime LastUpdateCheck { set; }
        bool IsExtendedDisplayScanningEnabled { set; }
    }
}
