using System;

namespace Gardalor.MessengerBotIntegrationDTO
{
    /// <summary>
    /// The system's link to the bot service, kept in the common config: the company account it signed
    /// in with and the token the service knows the system by.
    /// </summary>
    public class BotServiceSettings
    {
        public BotServiceSettings()
        {
            IsBotServiceIntegrationDisabled = true;
        }

        public BotServiceSettings(AccountCredential companyAccount, Guid systemToken, ProxySettings proxySettings)
        {
            CompanyAccount = companyAccount;
            SystemToken = systemToken;
            ProxySettings = proxySettings;
        }

        public AccountCredential CompanyAccount { get; set; }

        public Guid SystemToken { get; set; }

        public ProxySettings ProxySettings { get; set; }

        public bool IsBotServiceIntegrationDisabled { get; set; }
    }
}
