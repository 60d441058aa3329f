namespace Gardalor.RealTimeFrameProviding
{
    /// <summary>A system events channel that can also raise system events on the servers.</summary>
    public interface ISystemEventsGeneratorHost : IRealTimeSystemEventsChannel
    {
        void GenerateSystemEventOnServer(CoreEvent coreEvent);
    }
}
