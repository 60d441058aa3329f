namespace Gardalor.MessengerBotIntegrationDTO
{
    /// <summary>What a confirmation code the bot service mails is for.</summary>
    public enum ConfirmationCodeType
    {
        Email,
        PasswordRecovery
    }
}
