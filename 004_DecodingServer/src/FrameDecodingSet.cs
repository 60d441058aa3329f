/// <summary>
/// Groups one main frame decoding with two arrays of further frame decodings, held in public fields
/// that the constructor fills and that callers may reassign.
/// </summary>
public class FrameDecodingSet
{
    public Gardalor.Decoders.DecodingSystem.FrameDecodings MainFrame;
    public Gardalor.Decoders.DecodingSystem.FrameDecodings[] FrameListFirst;
    public Gardalor.Decoders.DecodingSystem.FrameDecodings[] FrameListSecond;

    /// <summary>
    /// Stores the references as given: arrays stay shared with the caller, and nulls pass
    /// unchecked.
    /// </summary>
    public FrameDecodingSet(Gardalor.Decoders.DecodingSystem.FrameDecodings mainFrame, Gardalor.Decoders.DecodingSystem.FrameDecodings[] frameListFirst, Gardalor.Decoders.DecodingSystem.FrameDecodings[] frameListSecond)
    {
        this.MainFrame = mainFrame;
        this.FrameListFirst = frameListFirst;
        this.FrameListSecond = frameListSecond;
    }
}
