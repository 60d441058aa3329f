namespace Gardalor.MessengerBotIntegrationDTO
{
    /// <summary>A mail the bot service sends for the system (api/v1/sendemail).</summary>
    public class EmailParameters
    {
    }
}
