/*
 * Keeps the current common config and reacts to config-change signals by fetching a fresh config
 * from the cloud client, or from the server entry points if that fails. It applies the fresh
 * config in place when the set of channel ids is unchanged and raises a restart request otherwise.
 * A busy flag stops overlapping applies. After a restart request the flag stays set until
 * ResetChangedConfigState clears it. Subscribers can veto SetCommonConfig through
 * CommonConfigChanging.
 */
using System;
using Gardalor;
using Gardalor.ClientServer;
using Gardalor.Config;

/// <summary>
/// Класс для обработки
/// событий "конфигурация была изменена" и "конфигурация была загружена/выгружена"
/// </summary>
public class CommonConfigManager: IService, ICommonConfigReader, ICommonConfigController
{
    public event Action<CommonConfigChangingEventArgs> CommonConfigChanging;
    public event Action ConfigRestartRequested;
    public event Action ConfigChanged;
    public event Action ConfigOnServerChanged;

    private readonly ICloudConfigClient _cloudConfigClient;
    private readonly IServiceFactory _cloudClientConfigsProvider;
        
    private CommonConfig _currentCommonConfig;
    /// <summary>
    /// Set while a config is being applied. It stays true after a restart request, so every later
    /// OnConfigChanged and OnConfigChangedCritical call returns at once until
    /// ResetChangedConfigState.
    /// </summary>
    private bool _configApplyIsBusy;

    public CommonConfigManager(
        ICloudConfigClient cloudConfigClient,
        IServiceFactory cloudClientConfigsProvider)
    {
        _cloudConfigClient = cloudConfigClient;
        _cloudClientConfigsProvider = cloudClientConfigsProvider;
    }

    public bool HasCommonConfig => _currentCommonConfig != null;

    public CommonConfig GetCommonConfig()
    {
        if (_currentCommonConfig == null)
            throw new CommonConfigNotFoundException();

        return _currentCommonConfig;
    }

    public void SetCommonConfig(CommonConfig commonConfig)
    {
        // The first call only stores the config; later calls also start OnConfigChanged.
        bool firstSetup = _currentCommonConfig == null;
            
        // On the first call the old config passed to handlers is null.
        CommonConfigChangingEventArgs eventArgs = new CommonConfigChangingEventArgs(_currentCommonConfig, commonConfig);
        CommonConfigChanging?.Invoke(eventArgs);

        if (eventArgs.CancelChange)
            return;

        _currentCommonConfig = commonConfig;

        // OnConfigChanged compares the config just stored with one it fetches itself, and may
        // replace the stored one.
        if (!firstSetup)
            OnConfigChanged();
    }

    public void OnConfigChangedCritical()
    {
        if (_configApplyIsBusy)
            return;

        // Never reset here, so repeated signals produce only one restart request.
        _configApplyIsBusy = true;

        ErrorLogger.GetAppLogger().LogInfo("Application restarted due to config change");

        ConfigRestartRequested?.Invoke();
    }

    public void OnConfigChanged()
    {
        if (_configApplyIsBusy)
            return;

        _configApplyIsBusy = true;

        CommonConfig configOld = _currentCommonConfig;
        // A null result means neither source returned a config. The flag is cleared and the stored
        // config is kept.
        CommonConfig configNew = RequestNewCommonConfigOrDefault();

        // Если новый конфиг при запросе вернул пустой результат
        if (configNew == null)
        {
            _configApplyIsBusy = false;
            return;
        }

        ErrorLogger.GetLogger("ChannelsDeletedOrAddedInConfig")
            .LogInfo("An attempt to update the overall configuration without rebooting.");

        // Обработка конфигурации клиента
        var localConfigProcessor = new LocalConfig();
        localConfigProcessor.Initialize(configNew);
        // The channel list is rebuilt by LocalConfig before the comparison, so the processed list
        // is what gets compared and stored.
        configNew.SetChannelsConfig(localConfigProcessor.ConstructLocalChannelsConfig(configNew.ChannelsConfig, true, true));

        if (!DoChannelsMatchInConfigs(configOld.ChannelsConfig, configNew.ChannelsConfig))
        {
            ErrorLogger.GetLogger("ChannelsToServersBindingsChangedProcess").LogInfo("Channel configurations do not match - customer reboot");

            // Cleared first because OnConfigChangedCritical would otherwise return at its own busy
            // check without requesting a restart.
            _configApplyIsBusy = false;
            // After the restart request the method stops here: the new config is not stored and
            // ConfigChanged does not fire.
            OnConfigChangedCritical();
            return;
        }

        _currentCommonConfig = configNew;

        _configApplyIsBusy = false;

        ConfigChanged?.Invoke();
    }

    /// <summary>
    /// The only public way to leave the busy state after a restart request.
    /// </summary>
    public void ResetChangedConfigState()
    {
        _configApplyIsBusy = false;
    }

    public void SynchronizedBlock(Action action)
    {
        if (action == null)
            throw new ArgumentNullException("action");

        action();
    }

    private CommonConfig RequestNewCommonConfigOrDefault()
    {
        var credentials = ClientConfigHolder.GetClientCredentials();

        try
        {
            CloudConfigResponse recoResult = _cloudConfigClient.TryGetCommonConfig(credentials);
            // A response without an exception is final: its config, or null if it has none. The
            // server fallback runs only when the response reports an exception.
            if (!recoResult.GotException())
            {
                return recoResult.HaveCommonConfig() ? recoResult.CommonConfig : null;
            }
        }
        catch (Exception ex)
        {
            ErrorLogger.LogException(ex, "Error on receive cloud config from ClientConfigHolder");
            return null;
        }

        // The fallback builds ServerUrls outside its try block, so errors there reach the caller.
        return ReceiveCommonConfig(credentials);
    }

    private CommonConfig ReceiveCommonConfig(ClientCredentials credentials)
    {
        CommonConfig configNew = null;

        var serverUrls = new ServerUrls(credentials.GetEntryPoints());
        try
        {
            var provider = _cloudClientConfigsProvider
                .CreateSingleUserConfigProvider(serverUrls, credentials.GetAuthInfo());
            // Only ConfigProviderException is swallowed, giving null; other errors propagate to
            // OnConfigChanged.
            configNew = provider.GetSingleUserConfig(ClientsConfigPriority.AllUsersAllChannels);
        }
        catch (ConfigProviderException)
        {
        }
            
        return configNew;
    }

    /// <summary>
    /// Compares only the channel count and the channel ids in both directions; other channel
    /// settings do not affect the result. For example, old {A, B} and new {A, C} have equal counts,
    /// but B is missing from the new config, so the result is false.
    /// </summary>
    private bool DoChannelsMatchInConfigs(ChannelsConfig channelsConfigOld, ChannelsConfig channelsConfigNew)
    {
        if (channelsConfigOld.SecChannelsCount != channelsConfigNew.SecChannelsCount)
        {
            ErrorLogger.GetLogger("ChannelsToServersBindingsChangedProcess")
                .LogInfo($"The number of channels in the configurations do not coincide (old: {channelsConfigOld.SecChannelsCount}" +
                    $"New: {channelsConfigNew.SecChannelsCount}) - Need a reboot of customers");
            return false;
        }

        foreach (var channelOld in channelsConfigOld.SecChannels)
        {
            if (channelsConfigNew.GetChannel(channelOld.Id) == null)
            {
                ErrorLogger.GetLogger("ChannelsToServersBindingsChangedProcess").LogInfo(
                    $"There is no channel in the new configuration {channelOld.Id} From the old - need a reboot of customers");

                return false;
            }
        }

        foreach (var channelNew in channelsConfigNew.SecChannels)
        {
            if (channelsConfigOld.GetChannel(channelNew.Id) == null)
            {
                ErrorLogger.GetLogger("ChannelsToServersBindingsChangedProcess").LogInfo(
                    $"There is no channel in the old configuration {channelNew.Id} From the new configuration - you need to restart customers");

                return false;
            }
        }

        return true;
    }
}
