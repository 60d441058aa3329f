namespace Gardalor.Archiving
{
    /// <summary>The media of a frame.</summary>
    public enum FrameTypes
    {
        Video,
        Sound
    }
}
