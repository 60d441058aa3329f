/*
 * Fetches a response body as a string for a request URI, with cancellation support.
 */
using System.Threading;
using System.Threading.Tasks;

public interface IStringRequestSender
{
    Task<string> GetStringAsync(string requestUri, CancellationToken cancellationToken);
}
