namespace AbandonedObject.Common
{
    /// <summary>How clean the camera's picture is: a noisier scene needs wider tolerances.</summary>
    public enum SceneQuality
    {
        Good,
        Normal,
        Poor,
    }
}
