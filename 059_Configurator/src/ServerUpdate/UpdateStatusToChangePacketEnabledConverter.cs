/*
 * Decides whether the update packet may be changed.
 */
using System.Linq;
using Gardalor.ServerUpdate;
using GUISDK;

namespace Configurator.ServerUpdate
{
    internal class UpdateStatusToChangePacketEnabledConverter : ValueConverter<OverallUpdateStatus, bool>
    {
        protected override bool Convert(OverallUpdateStatus value)
        {
            // Enabled only while no server is downloading; an empty server list also gives true.
            return value.ServersUpdateInfo.All(info => info.ServerUpdateState != ServerUpdateStates.Downloading);
        }
    }
}
