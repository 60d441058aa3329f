namespace Gardalor.MessengerBotIntegrationDTO
{
    /// <summary>A bot service account: its e-mail login and the MD5 of its password.</summary>
    public class AccountCredential
    {
        public string UserName { get; set; }

        public string PasswordHash { get; set; }
    }
}
