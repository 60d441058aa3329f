namespace Gardalor.MessengerBotIntegration.DataTransferObject
{
    /// <summary>A message the bot service sends to the system's users (SendMessage).</summary>
    public class Notification
    {
    }
}
