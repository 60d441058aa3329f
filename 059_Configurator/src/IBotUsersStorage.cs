using System.Collections.Generic;
using System.Threading.Tasks;
using Gardalor.Config;
using Gardalor.MessengerBotIntegration.Responses;

namespace Configurator
{
    /// <summary>The system's bot users as the bot service keeps them, with the list last read cached.</summary>
    internal interface IBotUsersStorage
    {
        ICollection<BotUser> GetCachedBotUsers();

        /// <summary>Reads the users from the service; the cache keeps the last list read.</summary>
        Task<BotServiceResponse<ICollection<BotUser>>> GetBotUsersAsync();

        Task<BotServiceResponse> RegisterUserAsync(BotUser user);

        Task<BotServiceResponse> UpdateUserAsync(BotUser user);

        Task<BotServiceResponse> DeleteUserAsync(BotUser user);
    }
}
