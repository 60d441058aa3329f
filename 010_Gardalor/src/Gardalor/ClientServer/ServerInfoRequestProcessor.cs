namespace Gardalor.ClientServer
{
    /// <summary>Answers ServerInfoRequest with the server's info (ServerInfoEx); anyone may ask, before signing in.</summary>
    [RequestProcessorRegInfo(NeedAuth = false, NeedConfig = false, NeedLicense = false, NeedSameVersion = false, CanExecuteWhenIncorrectState = true)]
    internal class ServerInfoRequestProcessor : SingleObjectRequestProcessor<ServerInfoRequest, ServerInfo>
    {
        private readonly IServerInfoProvider _serverInfoProvider;

        public ServerInfoRequestProcessor(IServerInfoProvider serverInfoProvider)
        {
            _serverInfoProvider = serverInfoProvider;
        }

        protected override ServerInfo ProcessAndGetResult(ServerInfoRequest request)
        {
            return _serverInfoProvider.GetServerInfoEx(ClientData?.UserDomain);
        }
    }
}
