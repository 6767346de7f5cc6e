using System;

/// <summary>
/// A growable byte buffer with separate write and read positions: put appends, readInt32 reads
/// the next four bytes in big-endian order (or little-endian when built with bigEndian false).
/// </summary>
public class ByteBuffer
{
    byte[] mData;
    int mWrite;
    int mRead;
    bool mBigEndian;

    public ByteBuffer(int capacity, bool bigEndian)
    {
        mData = new byte[Math.Max(capacity, 4)];
        mBigEndian = bigEndian;
    }

    public void put(byte[] bytes)
    {
        if (mWrite + bytes.Length > mData.Length)
            Array.Resize(ref mData, Math.Max(mData.Length * 2, mWrite + bytes.Length));
        Array.Copy(bytes, 0, mData, mWrite, bytes.Length);
        mWrite += bytes.Length;
    }

    public int readInt32()
    {
        if (mRead + 4 > mWrite)
            throw new IndexOutOfRangeException("ByteBuffer: fewer than 4 bytes left");
        int v;
        if (mBigEndian)
            v = (mData[mRead] << 24) | (mData[mRead + 1] << 16) | (mData[mRead + 2] << 8) | mData[mRead + 3];
        else
            v = mData[mRead] | (mData[mRead + 1] << 8) | (mData[mRead + 2] << 16) | (mData[mRead + 3] << 24);
        mRead += 4;
        return v;
    }

    public void clear()
    {
        mWrite = 0;
        mRead = 0;
    }
}
