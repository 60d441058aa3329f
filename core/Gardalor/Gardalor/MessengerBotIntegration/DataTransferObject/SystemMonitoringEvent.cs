namespace Gardalor.MessengerBotIntegration.DataTransferObject
{
    /// <summary>A system event the bot service reports to the system's users (PostSystemEvent).</summary>
    public class SystemMonitoringEvent
    {
    }
}
