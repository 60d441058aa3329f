/*
 * Creates a port availability checker for one channel definition.
 */
using Gardalor.Config;

namespace Configurator.TabCameras.NetworkPortsSetup.Model
{
    internal interface INetworkPortAvailabilityCheckerFactory
    {
        INetworkPortAvailabilityChecker Create(SecChannel chDef);
    }
}
