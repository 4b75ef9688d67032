/*
 * Byte-sized protocol identifiers. Any unlisted byte still casts to this type but matches no name.
 */
namespace PrineMex.IpScanning.Protocols.EPM
{
    public enum FloorProtocol : byte
    {
        DOD_TCP = 7,
        DOD_UDP = 8,
        DOD_IP = 9,
        NamedPipes = 16,
        NetBIOS = 17,
        UUID = 13
    }
}
