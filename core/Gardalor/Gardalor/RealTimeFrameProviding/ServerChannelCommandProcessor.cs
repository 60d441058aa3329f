namespace Gardalor.RealTimeFrameProviding
{
    /// <summary>
    /// Carries out the commands to a channel the server runs: an event a client generates on the
    /// channel is handed on to the server's event listeners; a plug-in's command goes to the channel's
    /// analyst, whose answer the command keeps. Commands to the camera itself are only logged, as no
    /// camera stream runs here.
    /// </summary>
    public class ServerChannelCommandProcessor : CommandProcessor
    {
        private readonly Config.CoreEventsDistributor _coreEventsDistributor;

        public ServerChannelCommandProcessor(Config.CoreEventsDistributor coreEventsDistributor)
        {
            _coreEventsDistributor = coreEventsDistributor;
        }

        /// <summary>The channel's analysis that answers a plug-in's command.</summary>
        public System.Func<PluginChannelCommand, object> ProcessPluginCommand { get; set; }

        public override void ExecCommand(ChannelCommand command, bool executeAsync = true)
        {
            var pluginCommand = command as PluginChannelCommand;
            if (pluginCommand != null && ProcessPluginCommand != null)
            {
                pluginCommand.Answer = ProcessPluginCommand(pluginCommand);
                return;
            }
            var generateEventCommand = command as GenerateEventCommand;
            if (generateEventCommand == null)
            {
                LoggerFactory.GetLogger("Channels").LogInfo("Command " + command.GetType().Name + " needs the camera of channel " + command.ChannelId);
                return;
            }
            _coreEventsDistributor.DistributeCoreEvent(generateEventCommand.CoreEvent);
        }
    }
}
