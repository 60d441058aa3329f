using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Gardalor.Config;
using Gardalor.MessengerBotIntegration.DataTransferObject;
using Gardalor.MessengerBotIntegration.Responses;
using Gardalor.MessengerBotIntegrationDTO;

namespace Gardalor.MessengerBotIntegration.Clients
{
    /// <summary>The bot service's account, system, bot user and invitation calls the configurator makes.</summary>
    public interface IBotServiceClient
    {
        /// <summary>Creates the company account; the service then mails a code to confirm it.</summary>
        Task<BotServiceResponse> RegisterAccountAsync(AccountCredential credentials);

        Task<BotServiceResponse> SendConfirmationCodeAsync(string email, ConfirmationCodeType codeType);

        /// <summary>Asks for a code to change the account's password.</summary>
        Task<BotServiceResponse> CreateConfirmationLoginAsync(string email, ConfirmationCodeType codeType);

        Task<BotServiceResponse> ValidateConfirmationCodeAsync(string email, int code);

        /// <summary>Sets the password in credentials, confirmed by the mailed code.</summary>
        Task<BotServiceResponse> UpdatePasswordAsync(AccountCredential credentials, int confirmationCode);

        /// <summary>Signs the system in under the account: the service links the system token to it.</summary>
        Task<BotServiceResponse> GetCompanyLicenceAsync(AccountCredential credentials, Guid systemToken);

        Task<BotServiceResponse<BotServiceLicenceParameters>> CompanyLicenceParameters(AccountCredential credentials, string email, Guid systemToken);

        /// <summary>Unlinks the system from the account.</summary>
        Task<BotServiceResponse> UnauthorizeAsync(AccountCredential credentials, Guid systemToken);

        Task<BotServiceResponse> SendInviteAsync(AccountCredential credentials, Guid systemToken, BotUser user);

        Task<BotServiceResponse> RegisterUserAsync(AccountCredential credentials, Guid systemToken, BotUser user);

        Task<BotServiceResponse<ICollection<BotUser>>> GetRegisteredUsersAsync(AccountCredential credentials, Guid systemToken);

        Task<BotServiceResponse> UpdateUserAsync(AccountCredential credentials, Guid systemToken, BotUser user);

        Task<BotServiceResponse> RemoveUserAsync(AccountCredential credentials, Guid systemToken, Guid userToken);
    }
}
