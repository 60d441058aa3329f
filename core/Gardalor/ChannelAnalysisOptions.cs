/// <summary>
/// How a channel's analysis treats the frames it is given.
/// </summary>
public class ChannelAnalysisOptions
{
    /// <summary>Frames are released as soon as the analysts are done with them.</summary>
    public bool IsReleasingFramesAfterAnalyse { get; set; }
}
