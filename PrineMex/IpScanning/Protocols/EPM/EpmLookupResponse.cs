using System;
using System.Collections.Generic;
using System.Linq;
using PrineMex.Utilities.Converters;

namespace PrineMex.IpScanning.Protocols.EPM
{
    /// <summary>
    /// The endpoint mapper's answer to an ept_lookup request (DceRpcMessages.GetLookupRequestMessage):
    /// the entry handle to go on from, the status (0x16C9A0D6 when no entry is left) and the interface
    /// of the entry, read from the first floor of its tower (FloorProtocol.UUID).
    /// </summary>
    public class EpmLookupResponse
    {
        private const int StubStart = 24;

        public EpmLookupResponse(List<byte> answer)
        {
            byte[] data = answer.ToArray();
            IsResponse = data.Length >= StubStart + 28 && data[0] == 5 && data[2] == 2;
            if (!IsResponse)
            {
                return;
            }

            int end = Math.Min(data.Length, LittleEndianBitConverter.ToUShort(data, 8));
            Handle = data.Skip(StubStart).Take(20).ToArray();
            ResponseCode = LittleEndianBitConverter.ToUInt(data, end - 4);
            try
            {
                UUID = ReadInterface(data, StubStart);
            }
            catch (IndexOutOfRangeException)
            {
                UUID = Guid.Empty;
            }
        }

        public bool IsResponse { get; }

        public byte[] Handle { get; }

        public uint ResponseCode { get; }

        public Guid UUID { get; }

        /// <summary>
        /// The entries (object, tower pointer, annotation) come first, their towers after them, all
        /// aligned to four bytes from the start of the stub.
        /// </summary>
        private static Guid ReadInterface(byte[] data, int stub)
        {
            int position = stub + 20;
            uint entries = LittleEndianBitConverter.ToUInt(data, position);
            position += 16;
            bool hasTower = false;
            for (int i = 0; i < entries; i++)
            {
                position += 16;
                hasTower |= i == 0 && LittleEndianBitConverter.ToUInt(data, position) != 0;
                position += 8;
                position += (int)LittleEndianBitConverter.ToUInt(data, position) + 4;
                position = stub + (position - stub + 3) / 4 * 4;
            }

            if (!hasTower)
            {
                return Guid.Empty;
            }

            position += 8;
            int floors = LittleEndianBitConverter.ToUShort(data, position);
            position += 2;
            for (int i = 0; i < floors; i++)
            {
                int left = LittleEndianBitConverter.ToUShort(data, position);
                if (left >= 17 && data[position + 2] == (byte)FloorProtocol.UUID)
                {
                    return new Guid(data.Skip(position + 3).Take(16).ToArray());
                }

                position += 2 + left;
                position += 2 + LittleEndianBitConverter.ToUShort(data, position);
            }

            return Guid.Empty;
        }
    }
}
