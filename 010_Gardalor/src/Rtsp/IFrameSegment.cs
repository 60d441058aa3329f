/// <summary>One track of a source: the control name SETUP names it by and its SDP media description.</summary>
internal interface IFrameSegment
{
    string TrackId { get; }

    string ToSdp();
}
