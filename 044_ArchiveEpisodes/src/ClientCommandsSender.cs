/*
 * Sends channel commands to one server's URLs under one set of credentials. Generate-event
 * commands go into a concurrent queue. The background thread started by the constructor drains
 * that queue in batches and sends each batch as one MultipleCommandsRequest on the async executor.
 * Other commands run individually, either on the executor or synchronously through
 * ExecuteCommandSync. Failures are logged and not rethrown.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Gardalor;
using Gardalor.ClientServer;
using Gardalor.RealTimeFrameProviding;
using Gardalor.Util;

internal class ClientCommandsSender
{
    private const int SendPacketLength = 40;
    private const double CollectCommandsMaxDelayMs = 1000d;

    private readonly ServerUrls _serverUrls;
    private AuthInfo _authInfo;
    private readonly AsyncExecutor _asyncExecutor = new AsyncExecutor("ClientCommandsSender", 4, 256);
    private readonly ConcurrentQueue<GenerateEventCommand> _commandsQueue = new ConcurrentQueue<GenerateEventCommand>();

    public ClientCommandsSender(ServerUrls serverUrls, AuthInfo authInfo)
    {
        _serverUrls = serverUrls;
        _authInfo = authInfo;
        // The batching thread starts as soon as the object exists and loops while its ThreadArgs
        // reports not canceled.
        ThreadWrapper.Run(WorkFunc, "ClientMultipleCommandsSender", ThreadPriority.BelowNormal, ThreadUtils.ThreadMaxStackSize);
    }

    public void ExecuteCommandAsync(ChannelCommand channelCommand)
    {
        // Event-generation commands are only queued here, and WorkFunc sends them later, so this
        // returns before they reach the server.
        if (channelCommand is GenerateEventCommand)
        {
            _commandsQueue.Enqueue((GenerateEventCommand)channelCommand);
            return;
        }
        _asyncExecutor.ExecuteAsync(() => ExecuteCommandSync(channelCommand));
    }

    /// <summary>A plug-in's command keeps the server's answer (its analyst's).</summary>
    public void ExecuteCommandSync(ChannelCommand channelCommand)
    {
        try
        {
            // Blocks until the server answers. For a plug-in command the answer is stored on the
            // command object, so the caller can read it afterwards.
            object answer = ArchiveConnection.ExecuteRequest(
                new ChannelCommandRequest(_serverUrls, channelCommand, _authInfo));
            var pluginCommand = channelCommand as PluginChannelCommand;
            if (pluginCommand != null)
                pluginCommand.Answer = answer;
        }
        catch (Exception error)
        {
            ErrorLogger.Log(error, "Command execution error.");
        }
    }

    private void WorkFunc(ThreadArgs threadArgs)
    {
        try
        {
            // Marks the start of the current collection window and is passed by ref to
            // ThreadTimer.IsElapsed.
            int tickCount = Environment.TickCount;
            var commandsGroup = new Queue<GenerateEventCommand>();

            while (threadArgs.IsNotCanceled)
            {
                commandsGroup.Clear();
                // Collection stops at 40 commands, when the 1000 ms window has elapsed, or on
                // cancel. While the queue is empty it polls every 16 ms.
                while (threadArgs.IsNotCanceled && (
                    commandsGroup.Count < SendPacketLength && 
                    !ThreadTimer.IsElapsed(
                        ref tickCount, CollectCommandsMaxDelayMs)))
                {
                    GenerateEventCommand command;
                    if (_commandsQueue.TryDequeue(out command))
                        commandsGroup.Enqueue(command);
                    else
                        Thread.Sleep(16);
                }
                // A window that gathered nothing sends no request.
                if (commandsGroup.Count != 0)
                {
                    // The batch is copied to an array because commandsGroup is cleared and
                    // refilled on the next pass while the executor may still be sending.
                    var multiRequest = commandsGroup.ToArray();
                    _asyncExecutor.ExecuteAsync(() => {
                        var error = ArchiveConnection.SendRequest(
                            new MultipleCommandsRequest(_serverUrls, multiRequest, _authInfo));
                        if (error != null)
                            ErrorLogger.Log(error, "MultiplecommandsRequest execution error.");
                    });
                }
            }
        }
        catch (Exception error)
        {
            ErrorLogger.Log(error, "ClientMultipleCommandsSender->WorkFunc");
        }
    }
}
