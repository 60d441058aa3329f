using Gardalor;
using Gardalor.Config;

/// <summary>
/// The rights of the signed-in user's group in the config the client got at sign-in; before sign-in,
/// or for credentials the config doesn't know, nothing is allowed.
/// </summary>
internal class CapabilityManager : ICapabilityManager
{
    private readonly IAuthorizator _authorizator;

    public CapabilityManager(IAuthorizator authorizator)
    {
        _authorizator = authorizator;
    }

    public bool CanUseDatabase => UserGroup?.CanUseDatabase ?? false;

    public bool CanAccessEditingAnalystPluginsInClient => UserGroup?.CanAccessEditingAnalystPluginsInClient ?? false;

    public bool CanUseReports => UserGroup?.CanAccessReports ?? false;

    private UserGroup UserGroup => _authorizator.TryGetAuthenticatedUser(AuthInfo.GetCurrent())?.Group;
}
