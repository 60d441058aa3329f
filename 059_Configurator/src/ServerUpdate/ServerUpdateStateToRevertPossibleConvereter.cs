/*
 * Converts a server update state into whether a revert may be offered.
 */
using Gardalor.ServerUpdate;
using GUISDK;

namespace Configurator.ServerUpdate
{
    internal class ServerUpdateStateToRevertPossibleConvereter : ValueConverter<ServerUpdateStates, bool>
    {
        protected override bool Convert(ServerUpdateStates value)
        {
            // Only ReadyToInstall and WaitReboot allow a revert.
            return value == ServerUpdateStates.ReadyToInstall || value == ServerUpdateStates.WaitReboot;
        }
    }
}
