// Stand-in for the SnmpSharpNet library (an SNMP client library that no registry serves): SNMPv3
// requests over UDP with the user-based security model (RFC 3412, RFC 3414): engine discovery,
// HMAC-MD5-96, HMAC-SHA-96 and the HMAC-SHA-2 digests (RFC 7860), DES (RFC 3414) and AES-128
// (RFC 3826) privacy. AES-192, AES-256 and TripleDES privacy are not there: such a request fails.
// Only the members the scanning service calls.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Security.Cryptography;
using System.Text;

namespace SnmpSharpNet
{
    public enum AuthenticationDigests
    {
        None,
        MD5,
        SHA1,
        SHA256,
        SHA384,
        SHA512
    }

    public enum PrivacyProtocols
    {
        None,
        DES,
        AES128,
        AES192,
        AES256,
        TripleDES
    }

    /// <summary>
    /// The user, its secrets and protocols, the context, and what discovery learnt of the agent's
    /// engine (its id, boots and time).
    /// </summary>
    public class SecureAgentParameters
    {
        public OctetString SecurityName { get; } = new OctetString();
        public AuthenticationDigests Authentication { get; set; }
        public OctetString AuthenticationSecret { get; } = new OctetString();
        public PrivacyProtocols Privacy { get; set; }
        public OctetString PrivacySecret { get; } = new OctetString();
        public OctetString ContextName { get; } = new OctetString();
        public OctetString EngineId { get; } = new OctetString();
        public int EngineBoots { get; set; }
        public int EngineTime { get; set; }
        internal DateTime EngineTimeAt { get; set; } = DateTime.UtcNow;

        internal int CurrentEngineTime => EngineTime + (int)(DateTime.UtcNow - EngineTimeAt).TotalSeconds;
    }

    /// <summary>
    /// An SNMPv3 message: its flags, security parameters and the scoped PDU.
    /// </summary>
    public class SnmpV3Packet
    {
        public Pdu Pdu { get; internal set; }
        internal int MessageId { get; set; }
        internal byte Flags { get; set; }
        internal byte[] EngineId { get; set; }
        internal int EngineBoots { get; set; }
        internal int EngineTime { get; set; }
    }

    public class UdpTarget : IDisposable
    {
        private static readonly Random Random = new Random();
        private static long salt = DateTime.UtcNow.Ticks;
        private readonly IPAddress address;

        public UdpTarget(IPAddress address)
        {
            this.address = address;
        }

        /// <summary>Milliseconds to wait for the agent's answer.</summary>
        public int Timeout { get; set; } = 2000;

        /// <summary>
        /// Asks the agent for its engine id, boots and time (an empty request that the agent
        /// answers with a report) and keeps them in the parameters; false when no report comes.
        /// </summary>
        public bool Discovery(SecureAgentParameters parameters)
        {
            var discovery = new SecureAgentParameters();
            SnmpV3Packet report;
            try
            {
                report = Exchange(new Pdu(PduType.Get), discovery);
            }
            catch (SnmpException)
            {
                return false;
            }

            if (report?.Pdu.Type != PduType.Report)
            {
                return false;
            }

            parameters.EngineId.Set(report.EngineId);
            Synchronize(parameters, report);
            return true;
        }

        /// <summary>
        /// Sends the PDU with the user's security level and gives the agent's answer (a response,
        /// or a report of a security failure). A report of the agent's time window updates the
        /// parameters' engine time. Throws SnmpException when no answer comes.
        /// </summary>
        public SnmpV3Packet Request(Pdu pdu, SecureAgentParameters parameters)
        {
            SnmpV3Packet answer = Exchange(pdu, parameters) ?? throw new SnmpException("No answer from " + address);
            if (answer.Pdu.Type == PduType.Report)
            {
                Synchronize(parameters, answer);
            }

            return answer;
        }

        public void Dispose()
        {
        }

        private static void Synchronize(SecureAgentParameters parameters, SnmpV3Packet answer)
        {
            parameters.EngineBoots = answer.EngineBoots;
            parameters.EngineTime = answer.EngineTime;
            parameters.EngineTimeAt = DateTime.UtcNow;
        }

        private SnmpV3Packet Exchange(Pdu pdu, SecureAgentParameters parameters)
        {
            Usm usm = Usm.For(parameters);
            int messageId;
            lock (Random)
            {
                messageId = Random.Next(1, int.MaxValue);
            }

            byte flags = (byte)(0x04 | (usm.Auth != null ? 0x01 : 0) | (usm.Auth != null && usm.PrivacyProtocol != PrivacyProtocols.None ? 0x02 : 0));
            byte[] engineId = parameters.EngineId.ToArray();
            int boots = parameters.EngineBoots;
            int time = parameters.CurrentEngineTime;
            byte[] scopedPdu = Ber.Sequence(Ber.OctetString(engineId), Ber.OctetString(parameters.ContextName.ToArray()), pdu.Encode());
            byte[] privParams = new byte[0];
            if ((flags & 0x02) != 0)
            {
                privParams = BitConverter.GetBytes(System.Threading.Interlocked.Increment(ref salt));
                scopedPdu = Ber.OctetString(usm.Crypt(true, scopedPdu, privParams, boots, time));
            }

            byte[] authParams = new byte[usm.Auth != null ? usm.DigestLength : 0];
            Func<byte[], byte[]> message = auth => Ber.Sequence(
                Ber.Integer(3),
                Ber.Sequence(Ber.Integer(messageId), Ber.Integer(65507), Ber.OctetString(new[] { flags }), Ber.Integer(3)),
                Ber.OctetString(Ber.Sequence(Ber.OctetString(engineId), Ber.Integer(boots), Ber.Integer(time), Ber.OctetString(parameters.SecurityName.ToArray()), Ber.OctetString(auth), Ber.OctetString(privParams))),
                scopedPdu);
            byte[] request = message(authParams);
            if (usm.Auth != null)
            {
                request = message(usm.Sign(request));
            }

            foreach (byte[] datagram in UdpTransport.Exchange(UdpTransport.Resolve(address), request, Timeout))
            {
                SnmpV3Packet answer = Decode(datagram, usm);
                if (answer != null && answer.MessageId == messageId)
                {
                    return answer;
                }
            }

            return null;
        }

        /// <summary>
        /// Reads an answer; an authenticated one must carry the right digest, an encrypted one is
        /// decrypted with the user's key.
        /// </summary>
        private static SnmpV3Packet Decode(byte[] datagram, Usm usm)
        {
            int position = 0;
            byte[] message = Ber.Read(datagram, ref position, out _);
            position = 0;
            if (Ber.ReadInteger(message, ref position) != 3)
            {
                return null;
            }

            byte[] global = Ber.Read(message, ref position, out _);
            int at = 0;
            var packet = new SnmpV3Packet { MessageId = (int)Ber.ReadInteger(global, ref at) };
            Ber.ReadInteger(global, ref at);
            packet.Flags = Ber.Read(global, ref at, out _)[0];
            byte[] securityOctets = Ber.Read(message, ref position, out _);
            at = 0;
            byte[] security = Ber.Read(securityOctets, ref at, out _);
            at = 0;
            packet.EngineId = Ber.Read(security, ref at, out _);
            packet.EngineBoots = (int)Ber.ReadInteger(security, ref at);
            packet.EngineTime = (int)Ber.ReadInteger(security, ref at);
            Ber.Read(security, ref at, out _);
            byte[] authParams = Ber.Read(security, ref at, out _);
            byte[] privParams = Ber.Read(security, ref at, out _);
            if ((packet.Flags & 0x01) != 0)
            {
                if (usm.Auth == null || authParams.Length != usm.DigestLength)
                {
                    throw new SnmpException("Unexpected authenticated answer");
                }

                byte[] zeroed = (byte[])datagram.Clone();
                Array.Clear(zeroed, FindAuthOffset(datagram, authParams), authParams.Length);
                if (!usm.Sign(zeroed).SequenceEqual(authParams))
                {
                    throw new SnmpException("Wrong digest in the agent's answer");
                }
            }

            byte[] scoped = Ber.Read(message, ref position, out byte scopedType);
            if ((packet.Flags & 0x02) != 0)
            {
                scoped = usm.Crypt(false, scoped, privParams, packet.EngineBoots, packet.EngineTime);
                at = 0;
                scoped = Ber.Read(scoped, ref at, out _);
            }
            else if (scopedType != AsnType.Sequence)
            {
                return null;
            }

            at = 0;
            Ber.Read(scoped, ref at, out _);
            Ber.Read(scoped, ref at, out _);
            packet.Pdu = Pdu.Decode(scoped, ref at);
            return packet;
        }

        private static int FindAuthOffset(byte[] datagram, byte[] authParams)
        {
            for (int i = 0; i + authParams.Length <= datagram.Length; i++)
            {
                if (i >= 2 && datagram[i - 2] == 0x04 && datagram[i - 1] == authParams.Length && datagram.Skip(i).Take(authParams.Length).SequenceEqual(authParams))
                {
                    return i;
                }
            }

            throw new SnmpException("No digest in the agent's answer");
        }

        /// <summary>
        /// The user's localized keys (RFC 3414 A.2) and the digest and cipher they serve.
        /// </summary>
        private sealed class Usm
        {
            public Func<HMAC> Auth;
            public int DigestLength;
            public byte[] AuthKey;
            public PrivacyProtocols PrivacyProtocol;
            public byte[] PrivKey;

            public static Usm For(SecureAgentParameters parameters)
            {
                var usm = new Usm { PrivacyProtocol = parameters.Privacy };
                if (parameters.Authentication == AuthenticationDigests.None || parameters.EngineId.Length == 0)
                {
                    return usm;
                }

                Func<HashAlgorithm> hash;
                switch (parameters.Authentication)
                {
                    case AuthenticationDigests.MD5: hash = MD5.Create; usm.Auth = () => new HMACMD5(usm.AuthKey); usm.DigestLength = 12; break;
                    case AuthenticationDigests.SHA1: hash = SHA1.Create; usm.Auth = () => new HMACSHA1(usm.AuthKey); usm.DigestLength = 12; break;
                    case AuthenticationDigests.SHA256: hash = SHA256.Create; usm.Auth = () => new HMACSHA256(usm.AuthKey); usm.DigestLength = 24; break;
                    case AuthenticationDigests.SHA384: hash = SHA384.Create; usm.Auth = () => new HMACSHA384(usm.AuthKey); usm.DigestLength = 32; break;
                    default: hash = SHA512.Create; usm.Auth = () => new HMACSHA512(usm.AuthKey); usm.DigestLength = 48; break;
                }

                byte[] engineId = parameters.EngineId.ToArray();
                usm.AuthKey = Localize(hash, parameters.AuthenticationSecret.ToArray(), engineId);
                if (parameters.Privacy != PrivacyProtocols.None)
                {
                    usm.PrivKey = Localize(hash, parameters.PrivacySecret.ToArray(), engineId);
                }

                return usm;
            }

            private static byte[] Localize(Func<HashAlgorithm> create, byte[] password, byte[] engineId)
            {
                using (HashAlgorithm hash = create())
                {
                    var expanded = new byte[1048576];
                    for (int i = 0; i < expanded.Length && password.Length > 0; i++)
                    {
                        expanded[i] = password[i % password.Length];
                    }

                    byte[] key = hash.ComputeHash(expanded);
                    return hash.ComputeHash(key.Concat(engineId).Concat(key).ToArray());
                }
            }

            public byte[] Sign(byte[] message)
            {
                using (HMAC hmac = Auth())
                {
                    return hmac.ComputeHash(message).Take(DigestLength).ToArray();
                }
            }

            /// <summary>
            /// DES-CBC with the salted IV (RFC 3414 8.1.1) or AES-128-CFB with the engine's boots
            /// and time before the salt (RFC 3826 3.1.2).
            /// </summary>
            public byte[] Crypt(bool encrypt, byte[] data, byte[] salt, int boots, int time)
            {
                switch (PrivacyProtocol)
                {
                    case PrivacyProtocols.DES:
                        using (DES des = DES.Create())
                        {
                            des.Mode = CipherMode.CBC;
                            des.Padding = PaddingMode.None;
                            des.Key = PrivKey.Take(8).ToArray();
                            des.IV = PrivKey.Skip(8).Take(8).Select((b, i) => (byte)(b ^ salt[i])).ToArray();
                            byte[] padded = data.Concat(new byte[(8 - data.Length % 8) % 8]).ToArray();
                            using (ICryptoTransform transform = encrypt ? des.CreateEncryptor() : des.CreateDecryptor())
                            {
                                return transform.TransformFinalBlock(padded, 0, padded.Length);
                            }
                        }

                    case PrivacyProtocols.AES128:
                        using (Aes aes = Aes.Create())
                        {
                            aes.Mode = CipherMode.ECB;
                            aes.Padding = PaddingMode.None;
                            aes.Key = PrivKey.Take(16).ToArray();
                            byte[] register = BigEndian(boots).Concat(BigEndian(time)).Concat(salt).ToArray();
                            var output = new byte[data.Length];
                            using (ICryptoTransform block = aes.CreateEncryptor())
                            {
                                for (int i = 0; i < data.Length; i += 16)
                                {
                                    byte[] stream = block.TransformFinalBlock(register, 0, 16);
                                    for (int j = 0; j < 16 && i + j < data.Length; j++)
                                    {
                                        output[i + j] = (byte)(data[i + j] ^ stream[j]);
                                        register[j] = encrypt ? output[i + j] : data[i + j];
                                    }
                                }
                            }

                            return output;
                        }

                    default:
                        throw new SnmpException("Privacy protocol " + PrivacyProtocol + " is not supported");
                }
            }

            private static byte[] BigEndian(int value) => new[] { (byte)(value >> 24), (byte)(value >> 16), (byte)(value >> 8), (byte)value };
        }
    }
}
