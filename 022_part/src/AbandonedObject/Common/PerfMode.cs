namespace AbandonedObject.Common
{
    /// <summary>How many frames the detector keeps over the detection time: Fast keeps half as many.</summary>
    public enum PerfMode
    {
        Normal,
        Fast,
    }
}
