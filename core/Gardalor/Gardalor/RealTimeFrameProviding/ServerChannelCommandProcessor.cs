namespace Gardalor.RealTimeFrameProviding
{
    /// <summary>
    /// Carries out the commands to a channel the server runs: an event a client generates on the
    /// channel is handed on to the server's event listeners. Commands to the camera itself are only
    /// logged, as no camera stream runs here.
    /// </summary>
    public class ServerChannelCommandProcessor : CommandProcessor
    {
        private readonly Config.CoreEventsDistributor _coreEventsDistributor;

        public ServerChannelCommandProcessor(Config.CoreEventsDistributor coreEventsDistributor)
        {
            _coreEventsDistributor = coreEventsDistributor;
        }

        public override void ExecCommand(ChannelCommand command, bool executeAsync = true)
        {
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
