using System.Collections.Generic;

namespace LS.Models.Oid
{
    /// <summary>An OID as the MIB tree and the OID information dialog show it: its names, MIB definition and descriptions.</summary>
    public class OidObject
    {
        public string Oid;
        public List<string> Names = new List<string>();
        public List<string> Descriptions = new List<string>();
        public List<string> Asn1Oids = new List<string>();
        public List<string> IriOids = new List<string>();
        public List<string> Mibs = new List<string>();
        public string IriByOidInfo;
        public string Module;
        public string Usage;
        public string Type;
        public string Syntax;
        public string DisplayHint;
        public string Access;
        public string Status;
    }
}
