/*
 * Undoes XTEA-style block rounds over a byte buffer with a 16-character key, then returns the
 * bytes decoded as UTF-16 text with trailing NUL characters trimmed. Decrypt walks the buffer in
 * 8-byte blocks and hands each pair of 32-bit words to EncryptBlock. It then writes the changed
 * words to an output stream. The static constructor sets the round constant and the starting sum
 * that every instance shares.
 */
using System;
using System.IO;
using System.Text;

namespace Ralvorix.GatherLogs.Encryption
{
    internal class XTea
    {
        private static UInt32 _delta;
        private static UInt32 _sum;

        internal XTea()
        {
        }

        static XTea()
        {
            _delta = 0x63726f62; // 'b' 'o' 'r' 'c' - Little Endian
            _sum = _delta * 0x20;// Works because XTEA does precisely 32 iterations
        }

        private UInt32 ToUInt32(byte byte0, byte byte1, byte byte2, byte byte3)
        {
            return BitConverter.ToUInt32(new byte[] { byte0, byte1, byte2, byte3 }, 0);
        }

        private UInt32 ToUInt32(string key)
        {
            return ToUInt32((byte)key[0], (byte)key[1], (byte)key[2], (byte)key[3]);
        }

        private UInt32[] ToUInt32Array(string key)
        {
            // Only the low byte of each of the first 16 characters is used, and BitConverter joins
            // each group of four in the platform byte order. A key shorter than 16 characters
            // throws IndexOutOfRangeException.
            return new UInt32[] { ToUInt32((byte)key[0], (byte)key[1], (byte)key[2], (byte)key[3]), ToUInt32((byte)key[4], (byte)key[5], (byte)key[6], (byte)key[7]), ToUInt32((byte)key[8], (byte)key[9], (byte)key[10], (byte)key[11]), ToUInt32((byte)key[12], (byte)key[13], (byte)key[14], (byte)key[15]) };
        }

        internal string Decrypt(byte[] encodedBuffer, string key)
        {
            using (var encodedStream = new MemoryStream(encodedBuffer))
            {
                using (var output = new MemoryStream())
                {
                    // Each block is two UInt32 values, so the buffer length must be a multiple of
                    // 8 bytes.
                    if ((encodedBuffer.Length % sizeof(ulong)) > 0)
                        throw new InvalidDataException("Encoded data must be in multiples of 32 bits");

                    var sum = _delta * 32;
                    var keyUlong = ToUInt32Array(key);

                    using (var input = new BinaryReader(encodedStream))
                    {
                        using (var write = new BinaryWriter(output))
                        {
                            // sum starts at 32 times _delta and loses one _delta per pass, so the
                            // loop makes 32 passes. Each pass reads the input from its start and
                            // writes the output from its start again.
                            while (sum > 0)
                            {
                                while (encodedStream.Length - encodedStream.Position >= 8)
                                {
                                    uint first = input.ReadUInt32();
                                    uint second = input.ReadUInt32();

                                    EncryptBlock(ref first, ref second, ref keyUlong);

                                    write.Write(first);
                                    write.Write(second);
                                }

                                encodedStream.Position = 0;
                                output.Position = 0;
                                sum -= _delta;
                            }

                            // Trailing '\0' characters are trimmed, so NUL bytes at the end of the
                            // last block do not reach the returned text.
                            return Encoding.Unicode.GetString(output.ToArray()).TrimEnd(new[] { '\0' });
                        }
                    }
                }
            }
        }

        private static void EncryptBlock(ref UInt32 data0, ref UInt32 data1, ref UInt32[] key)
        {
            uint sum = _sum;
            uint value0 = data0;
            uint value1 = data1;

            // Runs 32 rounds with sum going from its full value down to zero, subtracting where an
            // XTEA encryption round adds, which is the XTEA decipher order. The key word comes
            // from sum bits 11-12 for value0 and from bits 0-1 for value1.
            for (int i = 0; i < 32; i++)
            {
                value0 -= ((value1 << 4) ^ (value1 >> 5)) + sum + key[(sum >> 11) & 3];
                sum -= _delta;
                value1 -= ((value0 << 7) ^ (value0 >> 10)) + sum + key[sum & 3];
            }
            data0 = value0;
            data1 = value1;
        }
    }
}
