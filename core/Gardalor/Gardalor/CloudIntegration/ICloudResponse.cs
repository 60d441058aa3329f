using System.Net;

namespace Gardalor.CloudIntegration
{
    /// <summary>What every answer of the cloud service tells: its HTTP status.</summary>
    public interface ICloudResponse
    {
        HttpStatusCode GetStatusCode();
    }
}
