using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Gardalor.Config;
using Gardalor.MessengerBotIntegration.Responses;
using Gardalor.MessengerBotIntegrationDTO;

/// <summary>The bot service's calls on a system's users.</summary>
public interface BotServiceClient
{
    Task<BotServiceResponse> RegisterUserAsync(AccountCredential credentials, Guid systemToken, BotUser user);

    Task<BotServiceResponse<IEnumerable<BotUser>>> GetRegisteredUsersAsync(AccountCredential credentials, Guid systemToken);

    Task<BotServiceResponse> UpdateUserAsync(AccountCredential credentials, Guid systemToken, BotUser user);

    Task<BotServiceResponse> RemoveUserAsync(AccountCredential credentials, Guid systemToken, Guid userToken);
}
