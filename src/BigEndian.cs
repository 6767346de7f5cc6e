using System;

/// <summary>
/// Byte order of the packet heads: ToBigEndian swaps a value on a little-endian machine, so that
/// BitConverter.GetBytes of the result gives its big-endian bytes.
/// </summary>
public static class BigEndian
{
    public static int ToBigEndian(int value)
    {
        if (!BitConverter.IsLittleEndian) return value;
        uint v = (uint)value;
        return (int)((v >> 24) | ((v >> 8) & 0xFF00u) | ((v << 8) & 0xFF0000u) | (v << 24));
    }

    public static long ToBigEndian(long value)
    {
        if (!BitConverter.IsLittleEndian) return value;
        ulong v = (ulong)value;
        ulong r = 0;
        for (int i = 0; i < 8; i++)
        {
            r = (r << 8) | (v & 0xFF);
            v >>= 8;
        }
        return (long)r;
    }
}
