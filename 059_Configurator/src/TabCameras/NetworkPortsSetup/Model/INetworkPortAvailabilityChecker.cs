/*
 * Asynchronously checks whether the port that a description names is available.
 */
using System.Threading.Tasks;

namespace Configurator.TabCameras.NetworkPortsSetup.Model
{
    internal interface INetworkPortAvailabilityChecker
    {
        Task<bool> CheckNetworkPortAvailibilityAsync(NetworkPortDescription portDescription);
    }
}
