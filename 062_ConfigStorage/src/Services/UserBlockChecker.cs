using System.Linq;
using Gardalor;
using Gardalor.Config;

/// <summary>Whether the user the credentials name is blocked, by the blocking policy.</summary>
internal class UserBlockChecker
{
    private readonly CommonConfigHolder _configHolder;
    private readonly IBlockPolicy _policy;

    public UserBlockChecker(CommonConfigHolder configHolder, UserBlockStore store, IBlockPolicy policy)
    {
        _configHolder = configHolder;
        _policy = policy;
    }

    public bool IsUserBlocked(AuthInfo authInfo)
    {
        User user = _configHolder.Config.Users.FirstOrDefault(candidate => candidate.Name == authInfo.UserName);
        return _policy.IsBlocked(user);
    }
}
