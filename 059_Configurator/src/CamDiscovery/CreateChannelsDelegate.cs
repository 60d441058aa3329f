/*
 * Callback signature that receives a sequence of SecChannel objects.
 */
using System.Collections.Generic;
using Gardalor.Config;

namespace Configurator.CamDiscovery
{
    public delegate void CreateChannelsDelegate(IEnumerable<SecChannel> secChannels);
}
