using System;
using System.Collections.Generic;
using System.Linq;
using Gardalor.ClientServer;

namespace Gardalor.Config
{
    /// <summary>The config's queries and changes the config storage makes, under the names it calls them by.</summary>
    internal static class CommonConfigExtensions
    {
        public static bool HasServer(this CommonConfig config, Guid serverId)
        {
            return config.Servers.Any(server => server.Id == serverId);
        }

        public static void RemoveServer(this CommonConfig config, SecServer server)
        {
            config.Servers.Remove(server);
        }

        /// <summary>The user the credentials name, their password as typed or as its hash; null when none.</summary>
        public static User GetAuthorizedUser(this CommonConfig config, AuthInfo authInfo)
        {
            if (authInfo == null)
            {
                return null;
            }
            return config.FindUserByAuthInfo(authInfo)
                   ?? config.Users.FirstOrDefault(user => user.Name == authInfo.UserName && user.PassHash == MD5Helper.MD5HashWithCheckEmpty(authInfo.Password));
        }

        /// <summary>The credentials are those of the account the system's servers use with each other.</summary>
        public static bool CheckSuperUser(this CommonConfig config, AuthInfo authInfo)
        {
            return authInfo != null && !string.IsNullOrEmpty(config.SuperUser) && authInfo.UserName == config.SuperUser
                   && string.Equals(authInfo.Password, config.SuperPass, StringComparison.OrdinalIgnoreCase);
        }

        public static User GetUserByName(this CommonConfig config, string name)
        {
            return config.Users.FirstOrDefault(user => string.Equals(user.Name, name, StringComparison.OrdinalIgnoreCase));
        }

        public static UserGroup GetGroupByName(this CommonConfig config, string name)
        {
            return config.UserGroups.FirstOrDefault(group => string.Equals(group.Name, name, StringComparison.OrdinalIgnoreCase));
        }

        public static void RemoveUsers(this CommonConfig config, IEnumerable<User> users)
        {
            foreach (User user in users.ToList())
            {
                config.RemoveUser(user);
            }
        }

        /// <summary>The channels the user's group may configure.</summary>
        public static List<SecChannel> GetAllowedToConfigureChannelsForUser(this CommonConfig config, User user)
        {
            return config.ChannelsConfig.SecChannels.Where(channel =>
            {
                ChannelBindings bindings = config.TryGetBindings(channel.Id);
                return bindings == null || !bindings.IsConfigureForbidden(user.Group);
            }).ToList();
        }

        /// <summary>The groups of the new config whose rights differ from their rights in this one (new groups among them).</summary>
        public static List<UserGroup> GetGroupsWithChangedRights(this CommonConfig config, CommonConfig newConfig)
        {
            return newConfig.UserGroups.Where(group =>
            {
                UserGroup old = config.GetGroupById(group.Id);
                return old == null || ConfigDeserializer.Serialize(old) != ConfigDeserializer.Serialize(group);
            }).ToList();
        }

        public static void ClearMapSwitchers(this CommonConfig config)
        {
            config.SecMapsSwitchers.Clear();
        }

        /// <summary>A copy of the config that shares nothing with it.</summary>
        public static CommonConfig CloneJsonSerializable(this CommonConfig config)
        {
            return config.GetDeepCopy();
        }

        public static string GetServerUrl(this CommonConfig config, Guid serverId)
        {
            return config.GetServer(serverId)?.GetServerUrl(NetworkProtocol.Http);
        }
    }
}
