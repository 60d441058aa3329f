namespace AbandonedObject.Common
{
    /// <summary>An object seen standing still, and one left for longer than the detection time.</summary>
    public enum AbandonedObjectState
    {
        Detected,
        Abandoned,
    }
}
