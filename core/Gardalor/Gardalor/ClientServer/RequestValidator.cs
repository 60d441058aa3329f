using System;
using Gardalor.Config;
using Gardalor.RealTimeFrameProviding;

namespace Gardalor.ClientServer
{
    /// <summary>
    /// Checks the requests of the server's request processors before they are carried out.
    /// </summary>
    public class RequestValidator
    {
        private readonly IAuthorizator _authorizator;

        public RequestValidator(IAuthorizator authorizator)
        {
            _authorizator = authorizator;
        }

        /// <summary>The reason to refuse a request about the config, or null: its credentials must name a user or the system account.</summary>
        public Exception ValidateConfigRequest(Request request, ClientRequestData clientData)
        {
            if (_authorizator.TryGetAuthenticatedUser(request.AuthInfo) == null && !_authorizator.AuthenticateSuperUser(request.AuthInfo))
            {
                return new ServerAccessDeniedException("Incorrect login or password for a request from " + (clientData == null ? "?" : clientData.UserDomain));
            }
            return null;
        }

        /// <summary>
        /// The reason to refuse a channel command, or null: the credentials must name a user (or be the
        /// system account), and every channel of the command must run on this server.
        /// </summary>
        public Exception ValidateChannelCommandRequest(AuthInfo authInfo, ChannelCommand command, ClientRequestData clientData)
        {
            if (_authorizator.TryGetAuthenticatedUser(authInfo) == null && !_authorizator.AuthenticateSuperUser(authInfo))
            {
                return new ServerAccessDeniedException("Incorrect login or password for a command from " + (clientData == null ? "?" : clientData.UserDomain));
            }
            foreach (Guid channelId in command.ChannelIds)
            {
                if (GlobalSettings.GetServerRealTimeCameraChannel(channelId) == null)
                {
                    return new ServerRequestErrorException("Channel " + channelId + " does not run on this server");
                }
            }
            return null;
        }
    }
}
