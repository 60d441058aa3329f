namespace Gardalor.RealTimeFrameProviding
{
    /// <summary>Executes channel commands.</summary>
    public abstract class CommandProcessor
    {
        public abstract void ExecCommand(ChannelCommand command, bool executeAsync = true);
    }
}
