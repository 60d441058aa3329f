/*
 * Describes a window of Count bytes starting at Offset inside a shared byte array, with positions
 * given relative to that window.
 */
using System;

public class ByteSegment
{
    private int offset;
    private int count;
    private byte[] buffer;
    public int Offset
    {
        get { return offset; }
        set { offset = value; }
    }
    public int Count
    {
        get { return count; }
        set { count = value; }
    }
    public byte[] Buffer
    {
        get { return buffer; }
        set { buffer = value; }
    }

    /// <summary>
    /// Covers the whole array, from position zero to its length.
    /// </summary>
    public ByteSegment(byte[] data)
    {
        Buffer = data;
        Offset = 0;
        Count = data.Length;
    }

    public ByteSegment(byte[] data, int segmentOffset, int segmentCount)
    {
        Buffer = data;
        Offset = segmentOffset;
        Count = segmentCount;
    }

    public byte this[int innerOffset]
    {
        get
        {
            // With Offset 4, index 2 reads Buffer[6]; any index equal to or above Count throws.
            if (innerOffset >= Count)
                throw new IndexOutOfRangeException("innerOffset");
            return Buffer[Offset + innerOffset];
        }
        set
        {
            Buffer[Offset + innerOffset] = value;
        }
    }
}
