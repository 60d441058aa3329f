/*
 * Keeps an in-memory list of bot users that is loaded from a remote bot service on first use.
 * Register, update and delete calls go through the same client, using the company account and
 * system token from the common config. The list is reused until ResetUserCache clears it or
 * RefreshUsersAsync reloads it, and registration and deletion change it locally without reloading.
 * Lists that callers receive contain only users whose group token matches a configured user group,
 * but lookup by email searches every cached user.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Gardalor;
using Gardalor.Config;
using Gardalor.MessengerBotIntegration.Responses;
using BotServiceResult = Gardalor.MessengerBotIntegration.Responses.BotServiceResponse;

public class BotUserService : IService, IBotUserManager
{
    private readonly BotServiceClient _botServiceClient;
    private readonly ICommonConfigReader _commonConfigReader;
    /// <summary>
    /// Null means the list has not been loaded or was reset, while an empty list means it loaded
    /// with no users; EnsureUsersLoadedAsync relies on this difference.
    /// </summary>
    private ICollection<BotUser> _botUsers;

    public BotUserService(BotServiceClient botServiceClient, ICommonConfigReader commonConfigReader)
    {
        _botServiceClient = botServiceClient;
        _commonConfigReader = commonConfigReader;
    }

    public async Task<BotServiceResponse<ICollection<BotUser>>> GetBotUsersAsync()
    {
        var updateResponse = await EnsureUsersLoadedAsync();
        // On failure the data is null rather than an empty list.
        return updateResponse.Result != ResultStatus.Success
            ? new BotServiceResponse<ICollection<BotUser>>(updateResponse.Result, null)
            : new BotServiceResponse<ICollection<BotUser>>(updateResponse.Result, GetBotUsersWithExistingGroupsOnly(_botUsers));
    }

    public ICollection<BotUser> GetCachedBotUsers()
    {
        // This never calls the server, so before the first load it returns an empty list.
        if (_botUsers == null)
            return new List<BotUser>();
        return GetBotUsersWithExistingGroupsOnly(_botUsers);
    }


    public async Task<BotServiceResult> RegisterUserAsync(BotUser botUser)
    {
        // Loading first guarantees _botUsers is not null before the Add below.
        var updateResponse = await EnsureUsersLoadedAsync();
        if (updateResponse.Result != ResultStatus.Success)
            return updateResponse;
        
        var principal = _commonConfigReader.GetCommonConfig().BotServiceSettings;
        var registrationResult = await _botServiceClient.RegisterUserAsync(principal.CompanyAccount, principal.SystemToken, botUser);
        if (registrationResult.Result == ResultStatus.Success)
            _botUsers.Add(botUser);
        return registrationResult;
    }

    /// <summary>
    /// The cached list is not touched here.
    /// </summary>
    public async Task<BotServiceResult> UpdateUserAsync(BotUser botUser)
    {
        var principal = _commonConfigReader.GetCommonConfig().BotServiceSettings;
        var response = await _botServiceClient.UpdateUserAsync(principal.CompanyAccount, principal.SystemToken, botUser);
        return response;
    }

    public async Task<BotServiceResult> DeleteUserAsync(BotUser botUser)
    {
        var principal = _commonConfigReader.GetCommonConfig().BotServiceSettings;

        var response = await _botServiceClient.RemoveUserAsync(principal.CompanyAccount, principal.SystemToken, botUser.Token);
        if (response.Result == ResultStatus.Success)
            _botUsers?.Remove(botUser);
        return response;
    }

    public void ResetUserCache()
    {
        _botUsers = null;
    }

    public async Task<BotServiceResult> RefreshUsersAsync()
    {
        // This always queries the server, even when a list is already cached.
        var updateResponse = await LoadUsersFromServerAsync();
        return updateResponse;
    }

    public async Task<BotServiceResponse<BotUser>> GetBotUserAsync(string email)
    {
        var updateResult = await EnsureUsersLoadedAsync();
        if (updateResult.Result != ResultStatus.Success)
            return new BotServiceResponse<BotUser>(updateResult.Result, null);
        // This searches the unfiltered cache and returns Success with a null user when no email
        // matches.
        var user = _botUsers.FirstOrDefault(u => u.Email == email);
        return new BotServiceResponse<BotUser>(ResultStatus.Success, user);
    }

    #region Private Methods
    
    private async Task<BotServiceResult> EnsureUsersLoadedAsync()
    {
        if (_botUsers != null)
            return new BotServiceResult(ResultStatus.Success);
        return await LoadUsersFromServerAsync();
    }

    private async Task<BotServiceResult> LoadUsersFromServerAsync()
    {
        var principal = _commonConfigReader.GetCommonConfig().BotServiceSettings;
        var registeredUsers = await _botServiceClient.GetRegisteredUsersAsync(principal.CompanyAccount, principal.SystemToken);
        // After a failure _botUsers keeps its previous value, so a failed first load leaves it
        // null and the next call tries again.
        if (registeredUsers.Result == ResultStatus.Success)
            _botUsers = registeredUsers.Data.ToList();
        return registeredUsers;
    }

    private ICollection<BotUser> GetBotUsersWithExistingGroupsOnly(ICollection<BotUser> botUsers)
    {
        var userGroups = _commonConfigReader.GetCommonConfig().UserGroups;
        // A user with GroupToken "g2" is dropped when the configured groups only have Ids "g1" and
        // "g3".
        return botUsers.Where(botUser => userGroups.Any(group => group.Id == botUser.GroupToken)).ToList();
    }

    #endregion
}
