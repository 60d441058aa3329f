using System.Threading.Tasks;
using Gardalor.ClientServer;

namespace Gardalor.RealTimeFrameProviding
{
    /// <summary>Runs a real-time channel's commands on the server that gives the channel (ChannelCommandRequest).</summary>
    public class ServerCommandProcessor : CommandProcessor
    {
        private readonly RealTimeCameraChannel _channel;

        public ServerCommandProcessor(RealTimeCameraChannel channel)
        {
            _channel = channel;
        }

        /// <summary>Nothing is sent while the channel's server is unknown.</summary>
        public override void ExecCommand(ChannelCommand command, bool executeAsync = true)
        {
            ServerUrls serverUrls = _channel.ServerUrls;
            if (serverUrls == null)
            {
                return;
            }

            var request = new ChannelCommandRequest(serverUrls, command, AuthInfo.GetCurrent());
            if (executeAsync)
            {
                Task.Run(() => ArchiveConnection.ExecuteRequest(request))
                    .ContinueWith(task => ErrorLogger.LogException(task.Exception, "Channel command failed"), TaskContinuationOptions.OnlyOnFaulted);
            }
            else
            {
                object answer = ArchiveConnection.ExecuteRequest(request);
                var pluginCommand = command as PluginChannelCommand;
                if (pluginCommand != null)
                {
                    pluginCommand.Answer = answer;
                }
            }
        }
    }
}
