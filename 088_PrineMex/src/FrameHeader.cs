/*
 * Reads three little-endian numbers from the start of a byte array: a 16-bit major at offset 0, a
 * 16-bit minor at offset 2 and a 32-bit total at offset 4.
 */
using PrineMex.Utilities.Converters;

internal sealed class FrameHeader
{
    private readonly ushort major;
    private readonly ushort minor;
    private readonly uint total;

    public FrameHeader()
    {
    }

    public FrameHeader(byte[] p_data)
    {
        major = LittleEndianBitConverter.ToUShort(p_data, 0);
        minor = LittleEndianBitConverter.ToUShort(p_data, 2);
        total = LittleEndianBitConverter.ToUInt(p_data, 4);
    }

    public ushort GetMajor()
    {
        return major;
    }

    public ushort GetMinor()
    {
        return minor;
    }

    public uint GetTotal()
    {
        return total;
    }

    /// <summary>
    /// False when total is 0, which includes a header made with the empty constructor.
    /// </summary>
    public bool HasTotal()
    {
        return GetTotal() is not 0;
    }
}
