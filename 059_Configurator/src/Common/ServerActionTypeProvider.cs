using System;
using System.Collections.Generic;
using Gardalor.Action_;

namespace Configurator.Common
{
    /// <summary>The action types the servers can run, as the program has loaded them.</summary>
    internal class ServerActionTypeProvider : IServerActionTypeProvider
    {
        public Dictionary<Guid, ActionDescription> ServerActionTypes => EventAndActionDescriptionsProvider.Instance.ServerActionTypes;
    }
}
