using System;
using System.Collections.Generic;

namespace PrineMex.IpScanning.Protocols.EPM
{
    /// <summary>
    /// DCE/RPC connection-oriented messages (version 5.0, little-endian data representation) for
    /// the endpoint mapper on TCP port 135.
    /// </summary>
    public static class DceRpcMessages
    {
        private const byte BindType = 11;
        private const byte RequestType = 0;
        private static readonly Guid EndpointMapperInterface = new Guid("e1af8308-5d1f-11c9-91a4-08002b14a0fa");
        private static readonly Guid NdrTransferSyntax = new Guid("8a885d04-1ceb-11c9-9fe8-08002b104860");

        /// <summary>
        /// A bind to the endpoint mapper interface (version 3.0) with the NDR transfer syntax
        /// (version 2); the server answers with a bind_ack (type 12) or a bind_nak (type 13).
        /// </summary>
        public static byte[] GetBindMessage(int callId)
        {
            var body = new List<byte>();
            body.AddRange(BitConverter.GetBytes((ushort)4280)); // max transmit fragment
            body.AddRange(BitConverter.GetBytes((ushort)4280)); // max receive fragment
            body.AddRange(BitConverter.GetBytes(0)); // association group
            body.AddRange(new byte[] { 1, 0, 0, 0 }); // one presentation context
            body.AddRange(new byte[] { 0, 0, 1, 0 }); // context id 0, one transfer syntax
            body.AddRange(EndpointMapperInterface.ToByteArray());
            body.AddRange(BitConverter.GetBytes((ushort)3));
            body.AddRange(BitConverter.GetBytes((ushort)0));
            body.AddRange(NdrTransferSyntax.ToByteArray());
            body.AddRange(BitConverter.GetBytes(2));
            return Header(BindType, callId, body);
        }

        /// <summary>
        /// An ept_lookup request (opnum 2) for one entry of every interface and version, from the
        /// entry handle of the previous lookup's answer (null for the first).
        /// </summary>
        public static byte[] GetLookupRequestMessage(int callId, byte[] entryHandle)
        {
            var stub = new List<byte>();
            stub.AddRange(BitConverter.GetBytes(0)); // inquiry type: all elements
            stub.AddRange(BitConverter.GetBytes(0)); // no object
            stub.AddRange(BitConverter.GetBytes(0)); // no interface
            stub.AddRange(BitConverter.GetBytes(1)); // all versions
            stub.AddRange(entryHandle ?? new byte[20]);
            stub.AddRange(BitConverter.GetBytes(1)); // at most one entry
            var body = new List<byte>();
            body.AddRange(BitConverter.GetBytes(stub.Count)); // allocation hint
            body.AddRange(BitConverter.GetBytes((ushort)0)); // context id
            body.AddRange(BitConverter.GetBytes((ushort)2)); // ept_lookup
            body.AddRange(stub);
            return Header(RequestType, callId, body);
        }

        private static byte[] Header(byte type, int callId, List<byte> body)
        {
            var message = new List<byte> { 5, 0, type, 0x03, 0x10, 0, 0, 0 };
            message.AddRange(BitConverter.GetBytes((ushort)(16 + body.Count)));
            message.AddRange(BitConverter.GetBytes((ushort)0));
            message.AddRange(BitConverter.GetBytes(callId));
            message.AddRange(body);
            return message.ToArray();
        }
    }
}
