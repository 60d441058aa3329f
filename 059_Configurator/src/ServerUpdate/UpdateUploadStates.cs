/*
 * Upload lifecycle states, with NotStarted as the zero default value.
 */
namespace Configurator.ServerUpdate
{
    internal enum UpdateUploadStates
    {
        NotStarted,
        InProgress,
        Uploaded,
        Canceling
    }
}
