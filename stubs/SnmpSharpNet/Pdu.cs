// Stand-in for the SnmpSharpNet library (an SNMP client library that no registry serves): the SNMP
// PDU with its variable bindings (RFC 3416), with only the members the scanning service calls.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace SnmpSharpNet
{
    public enum SnmpVersion
    {
        Ver1 = 0,
        Ver2 = 1,
        Ver3 = 3
    }

    public enum PduType : byte
    {
        Get = 0xA0,
        GetNext = 0xA1,
        Response = 0xA2,
        Set = 0xA3,
        GetBulk = 0xA5,
        Report = 0xA8
    }

    /// <summary>
    /// One variable binding: an object identifier and its value (Null in a request).
    /// </summary>
    public class Vb
    {
        public Vb(Oid oid) : this(oid, new Null())
        {
        }

        public Vb(Oid oid, AsnType value)
        {
            Oid = oid;
            Value = value;
        }

        public Oid Oid { get; }

        public AsnType Value { get; }

        public override string ToString() => Oid + ": " + Value;
    }

    public class VbCollection : IEnumerable<Vb>
    {
        private readonly List<Vb> items = new List<Vb>();

        public int Count => items.Count;

        public Vb this[int index] => items[index];

        public void Add(Vb vb) => items.Add(vb);

        public void Add(Oid oid) => items.Add(new Vb(oid));

        public void Add(string oid) => items.Add(new Vb(new Oid(oid)));

        public void Clear() => items.Clear();

        public bool ContainsOid(Oid oid) => items.Any(vb => vb.Oid.Equals(oid));

        public IEnumerator<Vb> GetEnumerator() => items.GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    /// <summary>
    /// A request or response: its type, request id, error status and index (for GetBulk the
    /// non-repeaters and max-repetitions in their place) and bindings.
    /// </summary>
    public class Pdu : IEnumerable<Vb>
    {
        private static readonly Random Ids = new Random();

        public Pdu() : this(PduType.Get)
        {
        }

        public Pdu(PduType type)
        {
            Type = type;
            lock (Ids)
            {
                RequestId = Ids.Next(1, int.MaxValue);
            }
        }

        public Pdu(VbCollection vbs) : this(PduType.Get)
        {
            foreach (Vb vb in vbs)
            {
                VbList.Add(vb);
            }
        }

        public PduType Type { get; set; }

        public int RequestId { get; set; }

        public int ErrorStatus { get; set; }

        public int ErrorIndex { get; set; }

        public int NonRepeaters { get; set; }

        public int MaxRepetitions { get; set; } = 10;

        public VbCollection VbList { get; private set; } = new VbCollection();

        public object Clone()
        {
            var copy = (Pdu)MemberwiseClone();
            copy.VbList = new VbCollection();
            foreach (Vb vb in VbList)
            {
                copy.VbList.Add(vb);
            }

            return copy;
        }

        public IEnumerator<Vb> GetEnumerator() => VbList.GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();

        internal byte[] Encode()
        {
            var bindings = new List<byte>();
            foreach (Vb vb in VbList)
            {
                var binding = new List<byte>();
                vb.Oid.Encode(binding);
                (vb.Value ?? new Null()).Encode(binding);
                Ber.Write(bindings, AsnType.Sequence, binding.ToArray());
            }

            bool bulk = Type == PduType.GetBulk;
            return Ber.Tlv((byte)Type, Ber.Integer(RequestId)
                .Concat(Ber.Integer(bulk ? NonRepeaters : ErrorStatus))
                .Concat(Ber.Integer(bulk ? MaxRepetitions : ErrorIndex))
                .Concat(Ber.Tlv(AsnType.Sequence, bindings.ToArray())).ToArray());
        }

        internal static Pdu Decode(byte[] buffer, ref int position)
        {
            byte[] content = Ber.Read(buffer, ref position, out byte type);
            int at = 0;
            var pdu = new Pdu((PduType)type)
            {
                RequestId = (int)Ber.ReadInteger(content, ref at),
                ErrorStatus = (int)Ber.ReadInteger(content, ref at),
                ErrorIndex = (int)Ber.ReadInteger(content, ref at)
            };
            byte[] bindings = Ber.Read(content, ref at, out _);
            for (int i = 0; i < bindings.Length;)
            {
                byte[] binding = Ber.Read(bindings, ref i, out _);
                int j = 0;
                var oid = new Oid(Ber.ToOid(Ber.Read(binding, ref j, out _)));
                byte[] value = Ber.Read(binding, ref j, out byte valueType);
                pdu.VbList.Add(new Vb(oid, AsnType.Create(valueType, value)));
            }

            return pdu;
        }
    }

    public static class SnmpError
    {
        private static readonly string[] Names =
        {
            "noError", "tooBig", "noSuchName", "badValue", "readOnly", "genErr", "noAccess", "wrongType", "wrongLength",
            "wrongEncoding", "wrongValue", "noCreation", "inconsistentValue", "resourceUnavailable", "commitFailed",
            "undoFailed", "authorizationError", "notWritable", "inconsistentName"
        };

        /// <summary>The RFC 3416 name of an error status.</summary>
        public static string ErrorMessage(int errorStatus)
        {
            return errorStatus >= 0 && errorStatus < Names.Length ? Names[errorStatus] : "Unknown error " + errorStatus;
        }
    }
}
