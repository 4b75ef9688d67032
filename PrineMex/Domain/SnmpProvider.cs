using System.Collections.Generic;
using System.Linq;
using SnmpSharpNet;

namespace PrineMex.Domain
{
    /// <summary>
    /// The SNMP requests to one device with one credential (SnmpFallbackProvider for v1/v2c,
    /// SnmpV3Provider for v3): gets, bulk reads, and walks of a subtree built on the provider's Get.
    /// </summary>
    public abstract class SnmpProvider
    {
        protected SnmpProvider(int timeout)
        {
            Timeout = timeout;
        }

        /// <summary>Milliseconds to wait for each answer.</summary>
        public int Timeout { get; set; }

        public abstract SnmpVersion Version { get; }

        public abstract bool Valid { get; }

        /// <summary>
        /// The values of the request's identifiers; community (v1/v2c) or VLAN (v3) picks the
        /// device's VLAN when it is set.
        /// </summary>
        public abstract Dictionary<Oid, AsnType> Get(Pdu pdu, string community = "");

        public abstract Dictionary<Oid, AsnType> GetBulk(string oid, int expectedSize = 20);

        /// <summary>The value of one identifier, or null.</summary>
        public AsnType Get(string oid, string community)
        {
            var pdu = new FixedPdu(PduType.Get);
            pdu.VbList.Add(oid);
            var values = Get(pdu, community);
            return values != null && values.TryGetValue(new Oid(oid), out var value) ? value : null;
        }

        public Dictionary<Oid, AsnType> Walk(string oid, string community, int levelCount)
        {
            return Walk(new Oid(oid), community, levelCount);
        }

        /// <summary>
        /// The values below the identifier, by GetNext requests, at most levelCount of them; the walk
        /// ends where the agent leaves the subtree, gives no answer or no value.
        /// </summary>
        public Dictionary<Oid, AsnType> Walk(Oid root, string community, int levelCount)
        {
            var result = new Dictionary<Oid, AsnType>();
            var current = root;
            while (result.Count < levelCount)
            {
                var pdu = new FixedPdu(PduType.GetNext);
                pdu.VbList.Add(new Vb(current));
                var next = Get(pdu, community)?.FirstOrDefault() ?? default;
                if (next.Key == null || next.Value == null || next.Value is EndOfMibView || !root.IsRootOf(next.Key) || result.ContainsKey(next.Key))
                {
                    break;
                }

                result.Add(next.Key, next.Value);
                current = next.Key;
            }

            return result;
        }
    }
}
