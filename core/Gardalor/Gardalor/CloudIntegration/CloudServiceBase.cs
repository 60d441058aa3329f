namespace Gardalor.CloudIntegration
{
    /// <summary>The base of the client's cloud services.</summary>
    public abstract class CloudServiceBase
    {
    }
}
