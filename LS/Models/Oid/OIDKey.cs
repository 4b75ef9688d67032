namespace LS.Models.Oid
{
    /// <summary>A custom SNMP OID scanned on an asset: the OID, its label and the value read.</summary>
    public class OIDKey
    {
        public int OIDKeyID;
        public string Key;
        public string Label;
        public string Data;
    }
}
