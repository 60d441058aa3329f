using Gardalor.Config;
using ConfigStorage.Rest.Configure.Objects.System;

/// <summary>Maps users between the config and /configure/users (RestUsersHelper does it).</summary>
internal interface IRestUserDataProvider
{
    RestUser ToRestUser(User user);

    RestUserDescription ToRestUserDescription(User user);

    void AddUserToConfig(CommonConfig config, RestUser restUser);

    void UpdateUserInConfig(CommonConfig config, RestUser restUser);
}
