using Gardalor.RealTimeFrameProviding;

/// <summary>The archive synchronised frames are written to.</summary>
internal interface IFrameArchive
{
    bool CanWrite();

    void WriteFramesToArchive(RawFrameWrapper[] frames);
}
