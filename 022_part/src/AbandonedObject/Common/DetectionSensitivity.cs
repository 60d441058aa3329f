namespace AbandonedObject.Common
{
    /// <summary>How small a change of the scene is taken for an object: a higher sensitivity takes plainer objects.</summary>
    public enum DetectionSensitivity
    {
        Low,
        Medium,
        High,
    }
}
