namespace Gardalor.CloudIntegration
{
    /// <summary>How a handled socket connection ended.</summary>
    public enum ConnectionResult
    {
        Completed,
        Failed
    }
}
