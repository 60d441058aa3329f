/*
 * Supplies a cached queue client whose base URL points at a server hosting enabled channels with
 * the queue analyst attached. The client is created lazily on the first request and rebuilt
 * whenever the configuration provider raises ConfigChanged. The constructor subscribes to that
 * event, so both paths share the _queueClient field.
 */
using Gardalor;
using Gardalor.Config;
using Gardalor.ConfigProviding;
using System;
using System.Linq;

internal class QueueApiClientProvider : IService, IQueueClientProvider
{
    private readonly IConfigProvider _configProvider;
    private readonly ISingleServerConfigReader _singleServerConfigReader;
    private IQueueClient _queueClient;
    public QueueApiClientProvider(IConfigProvider multiServerConfigProvider, ISingleServerConfigReader singleServerConfigReader)
    {
        this._configProvider = multiServerConfigProvider;
        this._singleServerConfigReader = singleServerConfigReader;
        this._configProvider.ConfigChanged += new Action(this.OnConfigChanged);
    }
    public IQueueClient GetQueueClient()
    {
        // If GetBaseUrl throws, the field stays null and the next call tries again.
        if (this._queueClient != null)
        {
            return this._queueClient;
        }
        string baseUrl = GetBaseUrl();
        this._queueClient = new QueueApiClient(baseUrl);
        return this._queueClient;
    }
    private void OnConfigChanged()
    {
        try
        {
            string baseUrl = GetBaseUrl();
            this._queueClient = new QueueApiClient(baseUrl);
        }
        catch (Exception exception)
        {
            // A failed rebuild is only logged, so the previously cached client, or null, stays in
            // use.
            LoggerFactory.LogException(exception, "Error update QueuedAtaprovider");
        }
    }
    private string GetBaseUrl()
    {
        Guid id = this._singleServerConfigReader.TryGetServerId();
        CommonConfig commonConfig = this._configProvider.GetFullConfig();
        // The current server is preferred. Otherwise, the first enabled queue channel in
        // configuration order decides which server's URL is used. A trailing slash is appended in
        // either case.
        if (IsServerContainsQueueChannels(commonConfig, id))
        {
            return commonConfig.GetServer(id).GetServerUrl() + "/";
        }
        SecChannel secChannel = commonConfig.ChannelsConfig.SecChannels.FirstOrDefault(new Func<SecChannel, bool>(IsQueuesAnalystAttached));
        if (secChannel == null)
        {
            throw new MessengerBotIntegration.Exceptions.QueueChannelsNotFoundException("There are no cameras with the queue length control in the current configuration. (F3393374-FF80-4B2A-82A6-B4C70D68FF8E)");
        }
        return commonConfig.GetServerByChannel(secChannel.Id).GetServerUrl() + "/";
    }
    private bool IsServerContainsQueueChannels(CommonConfig commonConfig, Guid serverId)
    {
        return commonConfig.GetServerChannels(serverId).Any(new Func<SecChannel, bool>(IsQueuesAnalystAttached));
    }
    private bool IsQueuesAnalystAttached(SecChannel secChannel)
    {
        // A channel qualifies only if it is enabled and has this analyst attached.
        return secChannel.IsAttachedAnalyst("35FC4843-AE5F-4954-8C38-B899224ED576") && !secChannel.IsDisabled;
    }
}
