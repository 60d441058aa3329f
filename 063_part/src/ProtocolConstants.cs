/*
 * Shared protocol constants: masks that keep a byte's low 8, 6 or 5 bits, a logger buffer size of
 * seven, and named indices zero through six.
 */
using System;

public static class ProtocolConstants
{
    public const byte Mask8 = 255;
    public const byte Mask6 = 0b0011_1111;
    public const byte Mask5 = 0b0001_1111;

    public const Int32 LoggerInternalBufferSize = 7;

    public const Int32 Index0 = 0;
    public const Int32 Index1 = 1;
    public const Int32 Index2 = 2;
    public const Int32 Index3 = 3;
    public const Int32 Index4 = 4;
    public const Int32 Index5 = 5;
    public const Int32 Index6 = 6;
}
