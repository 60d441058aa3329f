using System.Threading;
using System.Threading.Tasks;

/// <summary>
/// Sends GET requests to the DorraTro server; the url is relative to the server and holds a query
/// string.
/// </summary>
public interface HttpTransport
{
    Task<string> GetContentAsync(string url, CancellationToken cancellationToken);
}
