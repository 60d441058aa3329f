/*
 * Connection progress states, a four-level error severity, and a validator that reports a stream
 * connection as one ErrorType.
 */
namespace Configurator.Diagnostic.ConnectionStatus
{
    enum ConnectionState
    {
        NotStarted = 0,
        Connecting = 1,
        Connected = 2,
        UnknownError = 3,
        NotAllPortsAvailable = 4,
        AllPortsUnavailable = 5,
        FrameReceivingError = 6,
        AuthorizedError = 7
    }

    public enum ErrorType
    {
        /// <summary>
        /// Undefined is 0, so a default ErrorType is Undefined.
        /// </summary>
        Undefined = 0,
        Success = 1,
        Warning = 2,
        Error = 3
    }

    public interface IStreamConnectionValidator
    {
        ErrorType GetConnectionStatus();
    }
}
