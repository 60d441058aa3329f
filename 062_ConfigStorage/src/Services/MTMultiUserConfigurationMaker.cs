using System;
using System.Linq;
using Gardalor;
using Gardalor.ClientServer;
using Gardalor.Config;

/// <summary>
/// Cuts the whole config to what one user's client gets: the user alone among the users (other users'
/// password hashes stay on the server, as does the servers' own account), and only the channels the
/// user's group may watch live or in the archive.
/// </summary>
internal static class MTMultiUserConfigurationMaker
{
    public static void ConvertToSingleUserConfig(CommonConfig config, AuthInfo authInfo, string serverUrl, Guid serverId)
    {
        User user = config.GetAuthorizedUser(authInfo);
        if (user == null)
        {
            throw new ServerNotAuthentificatedException("Incorrect login or password");
        }
        config.Users.RemoveAll(other => other.Id != user.Id);
        config.SuperPass = null;
        foreach (SecChannel channel in config.ChannelsConfig.SecChannels.ToList())
        {
            ChannelBindings bindings = config.TryGetBindings(channel.Id);
            if (bindings != null && bindings.IsRealTimeForbidden(user.Group) && bindings.IsArchiveForbidden(user.Group))
            {
                config.ChannelsConfig.RemoveSecChannel(channel.Id);
                config.ChannelsBindings.Remove(channel.Id);
            }
        }
    }
}
