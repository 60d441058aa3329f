using System;
using System.Collections.Generic;

namespace Gardalor
{
    /// <summary>
    /// What the client hands to a plug-in's client side: config and archive readers, channel commands,
    /// rights and the client's interaction services.
    /// </summary>
    public interface IPluginClientToolSet
    {
        IPluginsConfigReader ConfigReader { get; }

        Gardalor.Archiving.IArchiveEventsReader ArchiveEventsReader { get; }

        /// <summary>What the signed-in user may do.</summary>
        IPluginClientRights PluginClientRights { get; }

        /// <summary>The client's screens the plug-in may open.</summary>
        IPluginInteractionController InteractionController { get; }

        Gardalor.RealTimeFrameProviding.IToStringConverter ToStringConverter { get; }

        /// <summary>
        /// Sends a command to the plug-in's server side on each of the channels and waits for the
        /// answers: channel id to the answer object; a channel that did not answer is missing.
        /// </summary>
        Dictionary<Guid, object> SendChannelsCommand(Guid pluginId, List<Guid> channelIds, object command);
    }
}
