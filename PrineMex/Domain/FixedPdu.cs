using SnmpSharpNet;

namespace PrineMex.Domain
{
    /// <summary>
    /// A request PDU of the SNMP scans: of a type, or a Get of the given bindings.
    /// </summary>
    public class FixedPdu : Pdu
    {
        public FixedPdu(PduType type) : base(type)
        {
        }

        public FixedPdu(VbCollection vbs) : base(vbs)
        {
        }
    }
}
