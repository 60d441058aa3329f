/*
 * Declares two service contracts: one sends HTTP requests to a cloud endpoint and returns raw or
 * typed responses, and one handles a given socket connection and reports a connection result.
 */
using System.Net.Sockets;
using System.Threading;
using System.Threading.Tasks;
using Gardalor;
using Gardalor.Action_;
using Gardalor.CloudIntegration;

public interface ICloudRequestExecutor : IService
{

    Task<CloudRawResponse> ExecuteRequestAsync(CloudAccountCredentials credentials, string requestUrl, HttpRequestMethod method, CancellationToken token, object body = null);

    Task<CloudResponse<T>> ExecuteRequestAsync<T>(CloudAccountCredentials credentials, string requestUrl, HttpRequestMethod method, CancellationToken token, object body = null);

    /// <summary>
    /// Same typed request as the overload above, but it takes no credentials argument.
    /// </summary>
    Task<CloudResponse<T>> ExecuteRequestAsync<T>(string requestUrl, HttpRequestMethod method, CancellationToken token, object body = null);
}

interface ISocketConnectionHandler : IService
{
    Task<ConnectionResult> HandleConnectionAsync(Socket socket);
}
