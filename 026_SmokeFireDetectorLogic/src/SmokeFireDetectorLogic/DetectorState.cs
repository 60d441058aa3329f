namespace SmokeFireDetectorLogic
{
    /// <summary>What the detector sees in a zone: nothing, something it is still checking, or smoke or fire for certain.</summary>
    public enum DetectorState
    {
        None = 0,
        Suspected = 1,
        Detected = 2,
    }
}
