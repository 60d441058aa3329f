using System;
using System.Linq;

namespace Gardalor.Config
{
    /// <summary>
    /// Checks credentials against the common configuration: a user's password is kept as its MD5
    /// (PassHash), the system account as SuperUser and SuperPass.
    /// </summary>
    public class Authorizator : IAuthorizator
    {
        private readonly ICommonConfigReader _commonConfigReader;

        public Authorizator(ICommonConfigReader commonConfigReader)
        {
            _commonConfigReader = commonConfigReader;
        }

        public bool AuthenticateSuperUser(AuthInfo authInfo)
        {
            CommonConfig config = _commonConfigReader.GetCommonConfig();
            return authInfo != null && !string.IsNullOrEmpty(config.SuperUser)
                   && authInfo.UserName == config.SuperUser && authInfo.Password == config.SuperPass;
        }

        public bool CanConfigure(AuthInfo authInfo)
        {
            User user = TryGetAuthenticatedUser(authInfo);
            return user != null && user.Group.CanConfigure;
        }

        public User TryGetAuthenticatedUser(AuthInfo authInfo)
        {
            if (authInfo == null || string.IsNullOrEmpty(authInfo.UserName))
            {
                return null;
            }
            // The password comes as typed (HTTP sign-in) or as its MD5 hash (the form the users keep), as the programs and the RTSP server send it;
            // an empty password is kept as "" but may come as the MD5 hash of "" (RTSP Basic sign-in).
            return _commonConfigReader.GetCommonConfig().Users.FirstOrDefault(user =>
                user.Name == authInfo.UserName && (user.PassHash == MD5Helper.MD5HashWithCheckEmpty(authInfo.Password)
                                                   || !string.IsNullOrEmpty(authInfo.Password) && (user.PassHash == string.Empty ? MD5Helper.MD5Hash(string.Empty) : user.PassHash) == authInfo.Password));
        }

        /// <summary>Whether the user may watch the channel live: it is in the config and its bindings don't forbid it to the user's group.</summary>
        public bool IsGrantedRtForUser(User user, Guid channelId)
        {
            ChannelBindings bindings;
            return user != null
                   && _commonConfigReader.GetCommonConfig().ChannelsConfig.GetChannel(channelId) != null
                   && (!_commonConfigReader.GetCommonConfig().ChannelsBindings.TryGetValue(channelId, out bindings)
                       || !bindings.IsRealTimeForbidden(user.Group));
        }

        public bool IsGrantedArchiveForUser(User user, Guid channelId)
        {
            ChannelBindings bindings;
            return user != null
                   && _commonConfigReader.GetCommonConfig().ChannelsConfig.GetChannel(channelId) != null
                   && (!_commonConfigReader.GetCommonConfig().ChannelsBindings.TryGetValue(channelId, out bindings)
                       || !bindings.IsArchiveForbidden(user.Group));
        }
    }
}
