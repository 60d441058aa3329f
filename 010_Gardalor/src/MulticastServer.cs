/*
 * Keeps a set of running multicast streams in step with the channel subscriptions held in a
 * StreamRegistry. AddSubscription, ReassignSubscription and StopChannel only change the registry.
 * The streams themselves change on the next DoWork pass. Each pass passes a three-minute cutoff to
 * the registry, stops streams whose channel is no longer listed, starts streams for newly listed
 * channels, and then checks published frame durations. All streams send from the first IP address
 * of one network adapter chosen in the constructor, and _locker guards the multicastChannels list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Gardalor;
using Gardalor.Config;
using Gardalor.Config.CameraStreams;

public class MulticastServer : QueuedProcessor
{
    public const int PurgeAgeMs = 180000;

    private readonly object _locker = new object();
    private readonly List<MulticastStream> multicastChannels = new List<MulticastStream>();
    private readonly StreamRegistry realTimeEventsCounter = new StreamRegistry();
    private readonly IChannelsConfigReader channelsConfigReader;
    private readonly ICameraStreamSettingsProvider cameraStreamSettingsProvider;
    /// <summary>
    /// First IP address of the chosen adapter, handed to every MulticastStream; MulticastAddress
    /// exposes this same value.
    /// </summary>
    private readonly string NicIp;

    public string MulticastAddress { get { return NicIp; } }

    /// <summary>
    /// Returns a fresh snapshot of the running streams as descriptors, so callers can iterate it
    /// while the list changes.
    /// </summary>
    public List<ChannelDescriptor> Subscriptions
    {
        get
        {
            lock (_locker)
            {
                return new List<ChannelDescriptor>(
                    multicastChannels.Select(x => new ChannelDescriptor(x.ChannelId, x.StreamType)));
            }
        }
    }

    public MulticastServer(PlatformServicesProvider platformServicesProvider,
        IChannelsConfigReader channelsConfigReader, string name, string adapterMacAddress,
        ICameraStreamSettingsProvider cameraStreamSettingsProvider) : base(name, true)
    {
        if (platformServicesProvider == null)
            throw new ArgumentNullException("platformServicesProvider");
        if (channelsConfigReader == null)
            throw new ArgumentNullException("channelsConfigReader");

        this.channelsConfigReader = channelsConfigReader;
        this.cameraStreamSettingsProvider = cameraStreamSettingsProvider;

        var adapters = platformServicesProvider.GetNetworkAdapterInfoProvider().GetListOfNetworkInterfaces();
        NetworkAdapterInfo selectedNic = null;
        // A configured MAC address is matched case-insensitively; if none matches, the error is
        // logged and selection falls through to the automatic path below.
        if (!string.IsNullOrEmpty(adapterMacAddress))
        {
            selectedNic = adapters.FirstOrDefault(c => c.MacAddress.Equals(adapterMacAddress, StringComparison.InvariantCultureIgnoreCase));
            if (selectedNic == null)
            {
                AppLog.LogError("Failed to get a network interface recorded in the configuration.");
            }

        }

        if (selectedNic == null)
        {
            AppLog.LogInfo(
                "Not specified network interface for multicast broadcasting.Attempt to choose the interface automatically.");

            AppLog.LogInfo(String.Format("Total interfaces found: {0}", adapters.Count));

            // With several adapters only an error is logged; the first adapter is still taken.
            if (adapters.Count > 1)
            {
                AppLog.LogError("Attention!More than 1 network interface detected, " +
                                "for correct operation, you must specify the network interface for " +
                                "the multicast broadcast in the configurator.");
            }

            selectedNic = adapters.FirstOrDefault();

            if (selectedNic == null)
            {
                AppLog.LogInfo("The appropriate network interface is not found.");
                throw new Exception("MulticastServer. The appropriate network interface is not found.");
            }
            AppLog.LogInfo("The network interface was automatically selected.");
        }

        AppLog.LogInfo(
            "Multicast broadcasting will be made from the network interface " + selectedNic.Description +
            " (" + selectedNic.ServiceName + ")");

        // Only the first listed address is used; an adapter listing two addresses sends from the
        // first.
        NicIp = selectedNic.IpAddresses[0];
    }

    /// <summary>
    /// Records the descriptor and frame id through NotAccepted without taking _locker; the stream
    /// itself is started by a later DoWork pass.
    /// </summary>
    public void AddSubscription(ChannelDescriptor channeldDescriptor, Guid frameId)
    {
        realTimeEventsCounter.NotAccepted(channeldDescriptor, frameId);
    }

    /// <summary>
    /// Only clears the registry entry; the running stream is stopped and removed by StopChannels on
    /// a later DoWork pass, once the descriptor is missing from the connected list.
    /// </summary>
    public void StopChannel(ChannelDescriptor channeldDescriptor)
    {
        lock (_locker)
        {
            realTimeEventsCounter.ClearItemFromLogs(channeldDescriptor);
        }
    }

    public void StopChannel(Guid channelId, StreamTypes streamType)
    {
        StopChannel(new ChannelDescriptor(channelId, streamType));
    }

    public void RemoveAllSubscriptions()
    {
        // Iterates a snapshot, so clearing entries does not alter the collection being enumerated.
        foreach (var channel in Subscriptions)
        {
            StopChannel(channel);
        }
    }

    public void ReassignSubscription(ChannelDescriptor channeldDescriptor, Guid frameId)
    {
        realTimeEventsCounter.Accepted(channeldDescriptor, frameId);
    }

    protected override void DoWork()
    {
        try
        {
            SieveObsoleteLogs();

            var connectedChannels = realTimeEventsCounter.GetChannelsDescription();

            // Stopping first removes dropped streams from the list, so the Subscriptions snapshot
            // taken by StartChannels already reflects them.
            StopChannels(connectedChannels);
            StartChannels(connectedChannels);

            realTimeEventsCounter.CheckPublishedFramesDuration();
        }
        catch (Exception e)
        {
            ExceptionLogger.LogMessage(this, e, "DoWork failed!");
        }
        finally
        {
            // Runs even after a failure, spacing passes at least 300 ms apart.
            Thread.Sleep(300);
        }
    }

    private void StartChannels(List<ChannelDescriptor> connectedChannels)
    {
        // Picks connected channels that have no running stream yet; Subscriptions is read again
        // for each candidate.
        var channelsToStart = connectedChannels.Where(x => !Subscriptions.Contains(x)).ToArray();

        if (!channelsToStart.Any())
            return;

        lock (_locker)
        {
            foreach (var channel in channelsToStart)
            {
                // Rechecks under the lock, because the candidates were chosen from snapshots taken
                // before it was acquired.
                if (multicastChannels.Any(
                    c => c.StreamType ==
                         channel.StreamType
                         && c.ChannelId == channel.ChannelId))
                {
                    continue;
                }

                try
                {
                    var channelCfg = channelsConfigReader.FindChannelConfig(channel.ChannelId).ChDef;
                    // A channel with multicast disabled is not added, so it stays a candidate and
                    // is rechecked on every pass.
                    if (!channelCfg.MulticastEnabled)
                        continue;
                    var name = Name + " " + channelCfg.MulticastGroup;

                    var port = cameraStreamSettingsProvider.GetMulticastPort(channel.StreamType);

                    var multicastChannel =
                        new MulticastStream(channel.ChannelId, name, channelCfg.MulticastGroup,
                            port, NicIp, channel.StreamType);

                    multicastChannels.Add(multicastChannel);
                    // When the stream reports its connection closed, the handler clears its
                    // registry entry, leaving StopChannels to stop and remove the stream.
                    multicastChannel.ConnectionClosed += channel_MainProcessingClosed;

                    multicastChannel.Start();

                    AppLog.LogInfo(
                        string.Format("Running channel {0}. flow {1}.", channel.ChannelId, channel.StreamType));
                }
                catch (GardalorException e)
                {
                    // Only GardalorException is caught here; any other exception leaves the loop
                    // and is logged by DoWork.
                    AppLog.LogException(e, "Error starting a channel on Multicast broadcast.");
                }
            }
        }
    }

    private void StopChannels(List<ChannelDescriptor> connectedChannels)
    {
        // Running streams whose descriptor the registry no longer lists.
        var channelsToStop =
            Subscriptions.Where(x => !connectedChannels.Contains(x)).ToArray();

        if (!channelsToStop.Any())
            return;

        lock (_locker)
        {
            foreach (var channel in channelsToStop)
            {
                var multicastChannel = multicastChannels.FirstOrDefault(
                    c => c.StreamType ==
                         channel.StreamType
                         && c.ChannelId == channel.ChannelId);

                if (multicastChannel != null)
                {
                    // A stream that is not running is removed from the list without calling Stop
                    // or detaching the handler.
                    if (multicastChannel.IsRunning())
                    {
                        multicastChannel.ConnectionClosed -= channel_MainProcessingClosed;
                        multicastChannel.Stop();
                    }

                    multicastChannels.Remove(multicastChannel);

                    AppLog.LogInfo(
                        string.Format("Stuck {0}. flow {1}.", channel.ChannelId, channel.StreamType));
                }
            }
        }
    }

    private void SieveObsoleteLogs()
    {
        // The cutoff passed to ClearOldLogs is 180000 ms, that is three minutes, before the
        // current UTC time.
        realTimeEventsCounter.ClearOldLogs(DateTimeUtils.AddMilliseconds(DateTime.UtcNow, -180000));
    }

    private void channel_MainProcessingClosed(object sender, EventArgs e)
    {
        // Events from any sender other than a MulticastStream are ignored.
        var channel = sender as MulticastStream;
        if (channel == null) 
            return;

        // Goes through StopChannel, so the stream itself is not stopped here; its removal is left
        // to DoWork.
        StopChannel(new ChannelDescriptor(channel.ChannelId, channel.StreamType));
    }
}
