/*
 * Declares data structs for native buffer and header layouts, a union overlaying header views, and
 * a static logger holder.
 */
using System;

internal struct BufferDescriptor
{
    public UInt32 Flags;
    public UInt32 Length;
    public IntPtr BasePointer;
    public IntPtr LimitPointer;
}

internal struct PackedHeader
{
    public UInt16 VersionMajor;
    public UInt16 VersionMinor;
    readonly UInt16 unused;
    public UInt16 Revision;
    public UInt32 Timestamp;
    public UInt32 Checksum;
}

/// <summary>
/// All fields sit at offset zero, so writing one view changes what the others read.
/// </summary>
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Explicit)]
internal struct ValueUnion
{
    [System.Runtime.InteropServices.FieldOffset(0)]
    internal HeaderFormView Header;
    [System.Runtime.InteropServices.FieldOffset(0)]
    internal PackedHeader Packed;
    [System.Runtime.InteropServices.FieldOffset(0)]
    internal RawBlockView Block;
}

internal static class LogContext
{
    /// <summary>
    /// Null until a caller assigns it.
    /// </summary>
    public static Gardalor.IMcLogger Logger;
}
