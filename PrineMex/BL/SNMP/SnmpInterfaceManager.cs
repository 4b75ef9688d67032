using PrineMex.Domain;
using PrineMex.IBL.SNMP;

namespace PrineMex.BL.SNMP
{
    /// <summary>
    /// An interface is an uplink when more devices are seen on it than the scan server's
    /// NumberOfDevicesToSetInterfaceAsUplink (tsysASServers); without that number none is.
    /// </summary>
    public class SnmpInterfaceManager : ISnmpInterfaceManager
    {
        public bool IsUplink(InterfaceInfo interfaceInfo, AsServer scanServer)
        {
            int? limit = scanServer?.NumberOfDevicesToSetInterfaceAsUplink;
            return limit.HasValue && limit.Value > 0 && interfaceInfo.connectedDevices.Count > limit.Value;
        }
    }
}
