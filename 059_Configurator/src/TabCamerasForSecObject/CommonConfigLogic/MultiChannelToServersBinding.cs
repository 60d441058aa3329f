/*
 * Binds a group of channels to servers by reusing ChannelToServersBinding, whose base is
 * constructed with Guid.Empty as its Guid argument. The four server-id properties only read and
 * write the base's protected fields. The count methods ask IChannelServerProvider about each
 * channel in the list and count those for which it reports a server of the requested kind.
 */
using System;
using System.Collections.Generic;
using Gardalor.Config;
using Configurator.Common;
using Configurator.TabCameras.CommonConfigLogic;
using Configurator.TabServers;

namespace Configurator.TabCamerasForSecObject.CommonConfigLogic
{
    /// <summary>
    /// The channel list and the provider are kept by reference and used only by the counting
    /// helper.
    /// </summary>
    internal class MultiChannelToServersBinding : ChannelToServersBinding
    {
        private readonly List<SecChannel> _secChannels;
        private readonly IChannelServerProvider _channelServerProvider;

        public MultiChannelToServersBinding(CommonConfig commonConfig,
            List<SecChannel> secChannels,
            IChannelServerProvider channelServerProvider)
            : base(commonConfig, Guid.Empty)
        {
            _secChannels = secChannels;
            _channelServerProvider = channelServerProvider;
        }

    
        /// <summary>
        /// Reads and writes the base field directly. No per-channel lookup happens here, unlike the
        /// counts below.
        /// </summary>
        public override Guid? GeneralServerId
        {
            get { return base._generalServerId; }
            set { base._generalServerId = value; }
        }

 
        public override Guid? ReservingServerId
        {
            get { return base._reservingServerId; }
            set { base._reservingServerId = value; }
        }


        public override Guid? VideoAnalyticsServerId
        {
            get { return base._videoAnalyticsServerId; }
            set { base._videoAnalyticsServerId = value; }
        }

  
        public override Guid? ReplicationServerId
        {
            get { return base._replicationServerId; }
            set { base._replicationServerId = value; }
        }
        

        /// <summary>
        /// Each public count maps onto one BindingToServerType value and delegates to
        /// GetCountOfChannelsWithServer.
        /// </summary>
        public override int GetCountOfChannelsWithEnabledServer()
        {
            return GetCountOfChannelsWithServer(BindingToServerType.ToRegular);
        }

        public override int GetCountOfChannelsWithEnabledReservedServer()
        {
            return GetCountOfChannelsWithServer(BindingToServerType.ToReservedServer);
        }

        public override int GetCountOfChannelsWithEnabledVideoAnalyticsServer()
        {
            return GetCountOfChannelsWithServer(BindingToServerType.ToVideoAnalyticsServer);
        }

        public override int GetCountOfChannelsWithEnabledReplicationServer()
        {
            return GetCountOfChannelsWithServer(BindingToServerType.ToReplicationServer);
        }

        /// <summary>
        /// Returns 0 at once when the provider says servers cannot be configured, even if channels
        /// have bindings. Otherwise it loops over all channels and counts those whose provider call
        /// sets the out flag exists to true. The returned server object is discarded, because only
        /// existence matters. For example, if two of five channels have a reserving server,
        /// ToReservedServer yields 2. Any binding type not handled here gives 0.
        /// </summary>
        private int GetCountOfChannelsWithServer(BindingToServerType bindingToServerType)
        {
            if (!_channelServerProvider.CanConfigureServers())
                return 0;

            // A single counter is shared by all cases, and each case returns right after its own
            // loop, so counts from different server kinds never mix.
            var count = 0;
            switch (bindingToServerType)
            {
                case BindingToServerType.ToRegular:
                    foreach (SecChannel ch in _secChannels)
                    {
                        bool exists;
                        _channelServerProvider.GetServerByChannelId(ch.Id, out exists);
                        if (exists)
                            count++;
                    }
                    return count;
                case BindingToServerType.ToReservedServer:
                    foreach (SecChannel ch in _secChannels)
                    {
                        bool exists;
                        _channelServerProvider.GetReservingServer(ch.Id, out exists);
                        if (exists)
                            count++;
                    }
                    return count;
                case BindingToServerType.ToReplicationServer:
                    foreach (SecChannel ch in _secChannels)
                    {
                        bool exists;
                        _channelServerProvider.GetReplicationServer(ch.Id, out exists);
                        if (exists)
                            count++;
                    }
                    return count;
                case BindingToServerType.ToVideoAnalyticsServer:
                    foreach (SecChannel ch in _secChannels)
                    {
                        bool exists;
                        _channelServerProvider.GetVideoAnalyticsServer(ch.Id, out exists);
                        if (exists)
                            count++;
                    }
                    return count;
                default:
                    return 0;
            }
        }
    }
}
