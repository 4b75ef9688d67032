using PrineMex.Domain;

namespace PrineMex.IBL.SNMP
{
    /// <summary>
    /// Tells the uplink interfaces of a switch apart from the ports devices hang on.
    /// </summary>
    public interface ISnmpInterfaceManager
    {
        bool IsUplink(InterfaceInfo interfaceInfo, AsServer scanServer);
    }
}
