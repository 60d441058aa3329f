/*
 * Groups one primary FrameDecodings with a list and an alternate set of them, all held in public
 * writable fields.
 */
using Gardalor.Decoders.DecodingSystem;

public class DecodingGroup {
    public FrameDecodings PrimaryDecoding;
    public FrameDecodings[] DecodingList;
    public FrameDecodings[] AlternateDecodings;
    /// <summary>
    /// Stores the caller's arrays by reference, without copying or null checks, so later changes to
    /// them show through.
    /// </summary>
    public DecodingGroup(FrameDecodings primaryDecoding, FrameDecodings[] decodingList, FrameDecodings[] alternateDecodings) {
        PrimaryDecoding = primaryDecoding;
        DecodingList = decodingList;
        AlternateDecodings = alternateDecodings;
    }
}
