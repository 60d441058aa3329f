using System.Linq;
using Gardalor.Config;
using Gardalor.Rest.User;

/// <summary>
/// Provide for creating rights for rest users.
/// </summary>
public class UserInfoFactory
{
    /// <summary>
    /// Create user info for rest api results.
    /// </summary>
    /// <param name="user">KernelConfigUser instance</param>
    /// <returns>RestUserInstance instance</returns>
    public UserInfo CreateUserInfoForRest(User user)
    {
        var userGroup = user.Group;

        // The forbidden module list is a lazy projection of the group's list, not a copy.
        var rights = new UserRights
        {
            ForbiddenAnaliticModules =
                userGroup.ForbiddenAnaliticModules.Select(analModuleId => analModuleId),
            CanAccessEditingAnalystPlugins = userGroup.CanAccessEditingAnalystPluginsInClient,
            CanConfigure = userGroup.CanConfigure,
            AvailableCameras = null // cameras are filled in when CommonConfig is given
        };

        var userInfo = new UserInfo
        {
            Name = user.Name,
            Rights = rights
        };

        return userInfo;
    }

    /// <summary>
    /// Create user info for rest api results.
    /// </summary>
    /// <param name="user">KernelConfigUser instance</param>
    /// <param name="commonConfig">CommonConfig instance</param>
    /// <returns>RestUserInstance instance</returns>
    public UserInfo CreateUserInfoForRest(User user, CommonConfig commonConfig)
    {
        // A null config gives an empty list, not null; a camera is included when either live or
        // archive viewing is allowed, e.g. archive-only access still counts.
        var availableCameras = commonConfig == null
            ? new System.Collections.Generic.List<System.Guid>()
            : commonConfig.ChannelsBindings.Where(cb =>
                !cb.Value.IsRealTimeForbidden(user.Group) || !cb.Value.IsArchiveForbidden(user.Group))
                .Select(cb => cb.Key).ToList();

        var userInfo = CreateUserInfoForRest(user);
        userInfo.Rights.AvailableCameras = availableCameras;

        return userInfo;
    }
}
