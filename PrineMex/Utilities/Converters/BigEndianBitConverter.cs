namespace PrineMex.Utilities.Converters
{
    /// <summary>
    /// Reads and writes numbers in network byte order (most significant byte first), whatever the
    /// byte order of this machine.
    /// </summary>
    public static class BigEndianBitConverter
    {
        public static short ToShort(byte[] bytes, int index)
        {
            return (short)((bytes[index] << 8) | bytes[index + 1]);
        }

        public static int ToInt(byte[] bytes, int index)
        {
            return (bytes[index] << 24) | (bytes[index + 1] << 16) | (bytes[index + 2] << 8) | bytes[index + 3];
        }

        public static byte[] GetBytes(short value)
        {
            return new[] { (byte)(value >> 8), (byte)value };
        }

        public static byte[] GetBytes(int value)
        {
            return new[] { (byte)(value >> 24), (byte)(value >> 16), (byte)(value >> 8), (byte)value };
        }
    }
}
