using Gardalor.RealTimeFrameProviding;

namespace Gardalor.ClientServer
{
    /// <summary>
    /// Carries out a client's command on the server's channels (ChannelCommandRequest) and answers a
    /// plug-in's command with its analyst's answer (null for other commands).
    /// </summary>
    [RequestProcessorRegInfo(NeedAuth = true, NeedConfig = true, NeedLicense = true, NeedSameVersion = false)]
    internal class ChannelCommandRequestProcessor : SingleObjectRequestProcessor<ChannelCommandRequest, object>
    {
        private readonly RequestValidator _requestValidator;

        public ChannelCommandRequestProcessor(RequestValidator requestValidator)
        {
            _requestValidator = requestValidator;
        }

        protected override System.Exception _ValidateRequestSafe(ChannelCommandRequest request)
        {
            return _requestValidator.ValidateChannelCommandRequest(request.AuthInfo, request.Command, ClientData);
        }

        protected override object ProcessAndGetResult(ChannelCommandRequest request)
        {
            ChannelCommand command = request.Command;
            command.ClientId = (ClientData.UserDomain + ClientData.LocalEndPoint).GetHashCode();
            foreach (System.Guid channelId in command.ChannelIds)
            {
                GlobalSettings.GetServerRealTimeCameraChannel(channelId).ExecCommand(command, false);
            }
            return (command as PluginChannelCommand)?.Answer;
        }
    }
}
