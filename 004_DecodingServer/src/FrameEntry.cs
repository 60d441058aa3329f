/*
 * Pairs a frame identifier with its metadata as a mutable value type.
 */
#region Using directives

using Gardalor.RealTimeFrameProviding;
#endregion

struct FrameEntry
{
  public FrameId frameId;
  public FrameMetadata Metadata;
}
