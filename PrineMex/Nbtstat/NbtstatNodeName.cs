using System.Collections.Generic;
using System.Text;
using PrineMex.Utilities.Converters;

namespace PrineMex.Nbtstat
{
    /// <summary>
    /// One 18-byte entry of a node status answer: a 15-character name padded with spaces, the
    /// suffix byte that tells the service, and the name flags (the top bit marks a group name).
    /// </summary>
    public class NbtstatNodeName
    {
        public string Name;
        public byte Suffix;
        public short Flags;

        public NbtstatNodeName(byte[] bytes, int i)
        {
            Name = Encoding.ASCII.GetString(bytes, i, 15).TrimEnd(' ', '\0');
            Suffix = bytes[i + 15];
            Flags = BigEndianBitConverter.ToShort(bytes, i + 16);
        }

        public bool IsGroup
        {
            get { return (Flags & 0x8000) != 0; }
        }

        public byte[] Serialize()
        {
            var bytes = new List<byte>(Encoding.ASCII.GetBytes(Name.PadRight(15).Substring(0, 15)));
            bytes.Add(Suffix);
            bytes.AddRange(BigEndianBitConverter.GetBytes(Flags));
            return bytes.ToArray();
        }
    }
}
