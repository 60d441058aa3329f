/// <summary>
/// Reports a frame header's size and reads its flags from a segment.
/// </summary>
internal interface IFrameHeader
{
    uint ReadHeaderSize();
            
    ushort ReadHeaderFlags(IFrameSegment sharedMemory);
}
