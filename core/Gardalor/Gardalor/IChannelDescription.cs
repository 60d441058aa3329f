using System;
using System.Collections.Generic;

namespace Gardalor
{
    /// <summary>
    /// A channel as the program's services describe it: its identity, name and the device it reads.
    /// </summary>
    public interface IChannelDescription : ISecObjectOrChanelDescription
    {
        bool IsDisabled { get; }

        /// <summary>Whether the channel has sound, and whether its sound is recorded.</summary>
        bool IsSoundOn { get; }

        bool IsSoundRecOn { get; }

        /// <summary>The channel's settings as a channel of the config.</summary>
        Gardalor.Config.SecChannel ConstructSecChannel();

        /// <summary>
        /// The device's address, "host" or "host:port".
        /// </summary>
        string IpAndPort { get; }

        string Password { get; }

        /// <summary>The device type (model) of the channel's device.</summary>
        Guid DevTypeId { get; }

        /// <summary>
        /// The ids of the video analysts (plug-in analysts) that work on the channel.
        /// </summary>
        List<Guid> AttachedAnalysts { get; }

        /// <summary>The ids of the event processors (outside systems) attached to the channel.</summary>
        List<Guid> AttachedEventProcessors { get; }

        /// <summary>The settings of each of the device's streams.</summary>
        Dictionary<StreamTypes, Gardalor.Config.CameraStreamSettings> StreamsSettings { get; }
    }
}
