namespace Gardalor.Archiving
{
    /// <summary>What a found frame part is.</summary>
    public enum FramePartLinkType
    {
        MotionObject,
    }
}
