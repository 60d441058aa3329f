using System;

/// <summary>The header of a raw input block: its kind and size.</summary>
internal struct HeaderFormView
{
    public UInt32 Type;
    public UInt32 Size;
}
