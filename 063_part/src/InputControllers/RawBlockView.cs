using System;

/// <summary>The HID part of a raw input block: the size of one report and how many follow.</summary>
internal struct RawBlockView
{
    public UInt32 SizeHid;
    public UInt32 Count;
}
