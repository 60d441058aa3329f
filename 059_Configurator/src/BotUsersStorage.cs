using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Gardalor.Config;
using Gardalor.MessengerBotIntegration.Clients;
using Gardalor.MessengerBotIntegration.Responses;
using Gardalor.MessengerBotIntegrationDTO;

namespace Configurator
{
    /// <summary>
    /// The bot users of the system being configured: every call goes to the bot service under the
    /// company account and system token of the config's bot service settings; the cache follows what
    /// the service accepted.
    /// </summary>
    internal class BotUsersStorage : IBotUsersStorage
    {
        private readonly IBotServiceClient _botServiceClient;
        private readonly ICommonConfigReader _commonConfigReader;
        private List<BotUser> _botUsers = new List<BotUser>();

        public BotUsersStorage(IBotServiceClient botServiceClient, ICommonConfigReader commonConfigReader)
        {
            _botServiceClient = botServiceClient;
            _commonConfigReader = commonConfigReader;
        }

        public ICollection<BotUser> GetCachedBotUsers()
        {
            return _botUsers;
        }

        public async Task<BotServiceResponse<ICollection<BotUser>>> GetBotUsersAsync()
        {
            BotServiceSettings settings = Settings();
            BotServiceResponse<ICollection<BotUser>> response = await _botServiceClient.GetRegisteredUsersAsync(settings.CompanyAccount, settings.SystemToken);
            if (response.GetResultStatus() == ResultStatus.Success)
            {
                _botUsers = response.Data.ToList();
            }
            return response;
        }

        public async Task<BotServiceResponse> RegisterUserAsync(BotUser user)
        {
            BotServiceSettings settings = Settings();
            BotServiceResponse response = await _botServiceClient.RegisterUserAsync(settings.CompanyAccount, settings.SystemToken, user);
            if (response.GetResultStatus() == ResultStatus.Success)
            {
                _botUsers.Add(user);
            }
            return response;
        }

        public async Task<BotServiceResponse> UpdateUserAsync(BotUser user)
        {
            BotServiceSettings settings = Settings();
            BotServiceResponse response = await _botServiceClient.UpdateUserAsync(settings.CompanyAccount, settings.SystemToken, user);
            if (response.GetResultStatus() == ResultStatus.Success)
            {
                _botUsers.RemoveAll(cached => cached.Token == user.Token);
                _botUsers.Add(user);
            }
            return response;
        }

        public async Task<BotServiceResponse> DeleteUserAsync(BotUser user)
        {
            BotServiceSettings settings = Settings();
            BotServiceResponse response = await _botServiceClient.RemoveUserAsync(settings.CompanyAccount, settings.SystemToken, user.Token);
            if (response.GetResultStatus() == ResultStatus.Success)
            {
                _botUsers.RemoveAll(cached => cached.Token == user.Token);
            }
            return response;
        }

        private BotServiceSettings Settings()
        {
            return _commonConfigReader.GetCommonConfig().BotServiceSettings;
        }
    }
}
