/*
 * Sends a string command asynchronously and returns the reply, cancellable by token.
 */
using System.Threading;
using System.Threading.Tasks;

public interface IDeviceCommandSender
{
    Task<string> SendCommandAsync(string request, CancellationToken scope);
}
