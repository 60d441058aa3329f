/*
 * Splits a channel command by owning server and hands each part to a per-server sender.
 * ExecCommand sends camera commands to IpDeviceCommandsService and everything else through
 * ProxyExecution. ProxyExecution builds a map from server id to command, cloning the original when
 * the channels span several servers. ExecuterCommandForAllServers then looks up or creates the
 * cached ClientCommandsSender for each server id and runs the command asynchronously or
 * synchronously.
 */
using System;
using System.Collections.Generic;

using Gardalor;
using Gardalor.Config;
using Gardalor.RealTimeFrameProviding;
using ConfigProviding = Gardalor.Config.ConfigProviding;
using Gardalor.Util;

/// <summary>
/// Routes each command to the servers that own its channels. Senders are static and keyed by server
/// id and credentials, so all processor instances with the same credentials share them.
/// </summary>
public class RoutingCommandProcessor : CommandProcessor
{
    private readonly AuthInfo _authInfo;
    private readonly ConfigProviding.IServerForChannelResolver _serverForChannelResolver;
    private static readonly Dictionary<Tuple<Guid, AuthInfo>, ClientCommandsSender> _commandSendersByAuth =
        new Dictionary<Tuple<Guid, AuthInfo>, ClientCommandsSender>();
    private static readonly object _commandSendersLock = new object();

    public RoutingCommandProcessor(AuthInfo authInfo, ConfigProviding.IServerForChannelResolver serverForChannelResolver)
    {
        _authInfo = authInfo;
        _serverForChannelResolver = serverForChannelResolver;
    }

    public override void ExecCommand(ChannelCommand command, bool executeAsync = true)
    {
        var cameraCommand = command as CameraCommand;
        if (cameraCommand != null)
            IpDeviceCommandsService.ExecuteCommandAsync(cameraCommand);
        else
        {
            ProxyExecution(command, executeAsync);
        }
    }

    /// <summary>
    /// For one channel the original command object is sent unchanged. For several, each server gets
    /// its own clone holding only its channels. For example, with channels c1, c2 and c3, where c1
    /// and c3 belong to server A and c2 to B, A gets a clone with [c1, c3] and B one with [c2], and
    /// the original itself is not sent.
    /// </summary>
    protected void ProxyExecution(ChannelCommand command, bool executeAsync)
    {
        var executingCommands = new Dictionary<Guid, ChannelCommand>(command.ChannelIds.Count);

        if (command.ChannelIds.Count == 1)
        {
            var server = _serverForChannelResolver.FindServerByChannel(command.ChannelId);
            // Manual-recording switches also go to the channel's reserving server when the
            // resolver returns one.
            if (command is SwitchManualRecCommand)
            {
                var reservingServer = _serverForChannelResolver.FindReservingServerByChannel(command.ChannelId);
                if (reservingServer != null)
                    executingCommands.Add(reservingServer.Id, command);
            }
            executingCommands.Add(server.Id, command);
        }
        else
        {
            for (var i = 0; i < command.ChannelIds.Count; ++i)
            {
                var channelId = command.ChannelIds[i];
                var server = _serverForChannelResolver.FindServerByChannel(channelId);
                ChannelCommand channelCommand;
                if (!executingCommands.TryGetValue(server.Id, out channelCommand))
                {
                    channelCommand = CommandCloner.Clone<ChannelCommand>(command);
                    // A clone starts with all of the original's channels, so its list is cleared
                    // before adding just this one.
                    channelCommand.ChannelIds.Clear();
                    channelCommand.ChannelIds.Add(channelId);
                    executingCommands.Add(server.Id, channelCommand);
                }
                else
                    channelCommand.ChannelIds.Add(channelId);

                if (command is SwitchManualRecCommand)
                {
                    var reservingServer = _serverForChannelResolver.FindReservingServerByChannel(channelId);
                    if (reservingServer != null)
                    {
                        ChannelCommand reservingCommand;
                        if (!executingCommands.TryGetValue(reservingServer.Id, out reservingCommand))
                        {
                            reservingCommand = CommandCloner.Clone<ChannelCommand>(command);
                            // The reserving command starts empty and collects only channels this
                            // server reserves. When the reserving server is also the channel's
                            // main server, the same entry is found and the Contains check keeps
                            // the channel from being listed twice.
                            reservingCommand.ChannelIds.Clear();
                            executingCommands.Add(reservingServer.Id, reservingCommand);
                        }
                        if (!reservingCommand.ChannelIds.Contains(channelId))
                            reservingCommand.ChannelIds.Add(channelId);
                    }
                }
            }
        }
        ExecuterCommandForAllServers(executingCommands, executeAsync);
    }

    private void ExecuterCommandForAllServers(Dictionary<Guid, ChannelCommand> serverIdToCmd,
        bool executeAsync)
    {
        foreach (var idToCmd in serverIdToCmd)
        {
            var id = idToCmd.Key;
            var serverCommand = idToCmd.Value;

            var server = _serverForChannelResolver.FindServer(id);
            // A server id the resolver no longer finds is skipped, and its part of the command is
            // not sent.
            if (server == null)
                continue;
            var networkProtocol = NetworkProtocolSettings.GetProtocol();
            var serverUrls = server.GetServerUrls(networkProtocol);
            ClientCommandsSender commandScheduler;
            // The static dictionary is shared by all instances and threads. Creating the sender
            // inside the lock makes sure each key gets one sender, and so one batching thread. The
            // key compares AuthInfo through its Equals.
            lock (_commandSendersLock)
            {
                // The first URLs seen for a server and credentials stick to its sender. Later
                // protocol changes do not reach an existing sender.
                var senderKey = Tuple.Create(server.Id, _authInfo);
                if (!_commandSendersByAuth.TryGetValue(senderKey, out commandScheduler))
                {
                    commandScheduler = new ClientCommandsSender(serverUrls, _authInfo);
                    _commandSendersByAuth.Add(senderKey, commandScheduler);
                }
            }
            // The async path queues or schedules the command and returns at once, while the sync
            // path blocks on the request.
            if (executeAsync)
                commandScheduler.ExecuteCommandAsync(serverCommand);
            else
                commandScheduler.ExecuteCommandSync(serverCommand);
        }
    }
}
