namespace PrineMex.Utilities.Converters
{
    /// <summary>
    /// Reads numbers stored least significant byte first, whatever the byte order of this machine.
    /// </summary>
    public static class LittleEndianBitConverter
    {
        public static ushort ToUShort(byte[] bytes, int index)
        {
            return (ushort)(bytes[index] | bytes[index + 1] << 8);
        }

        public static uint ToUInt(byte[] bytes, int index)
        {
            return (uint)(bytes[index] | bytes[index + 1] << 8 | bytes[index + 2] << 16 | bytes[index + 3] << 24);
        }
    }
}
