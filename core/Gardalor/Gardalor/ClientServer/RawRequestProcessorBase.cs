using System;
using Gardalor.Config;

namespace Gardalor.ClientServer
{
    /// <summary>
    /// A raw HTTP processor whose work is Process (or ProcessRequest), with the checks its requests
    /// share: an authenticated user (ValidateRequest) and the user's archive right on the channel the
    /// "channelid" parameter names (CheckChannelAccess, which then gives ChannelId and SecChannel).
    /// </summary>
    public abstract class RawRequestProcessorBase : HttpHandlerBase
    {
        private readonly RequestValidator _requestValidator;
        private readonly IAuthorizator _authorizator;
        private readonly IChannelsConfigReader _channelsConfigReader;

        protected RawRequestProcessorBase()
        {
        }

        protected RawRequestProcessorBase(RequestValidator requestValidator, IAuthorizator authorizator, IChannelsConfigReader channelsConfigReader)
        {
            _requestValidator = requestValidator;
            _authorizator = authorizator;
            _channelsConfigReader = channelsConfigReader;
        }

        protected Guid ChannelId { get; private set; }

        protected SecChannel SecChannel { get; private set; }

        public override void ProcessRequest()
        {
            Process();
        }

        public virtual void Process()
        {
        }

        /// <summary>Refuses a request whose credentials name no user.</summary>
        protected void ValidateRequest()
        {
            if (User == null)
            {
                throw new ServerNotAuthentificatedException("Incorrect login or password");
            }
        }

        /// <summary>Refuses a request for a channel that is unknown or whose archive the user may not see.</summary>
        protected void CheckChannelAccess()
        {
            Guid channelId;
            if (!Guid.TryParse(GetParameter("channelid", string.Empty), out channelId))
            {
                throw new ServerRequestErrorException("Parameter \"channelid\" is required");
            }
            if (!_authorizator.IsGrantedArchiveForUser(User, channelId))
            {
                throw new ServerAccessDeniedException("Access to the channel " + channelId + " is denied");
            }
            SecChannel = _channelsConfigReader.FindChannelConfig(channelId).ChDef;
            ChannelId = channelId;
        }
    }
}
