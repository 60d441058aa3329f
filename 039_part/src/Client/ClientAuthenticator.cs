using System;
using Gardalor;
using Gardalor.ClientServer;
using Gardalor.Config;
using Gardalor.ConfigProviding;

/// <summary>
/// Signs the client in to the server its command line names (-server, -port, -user, -password): gets
/// the user's config from the server's config storage, keeps the credentials, hands the config (with
/// the channels the client can reach) to the config controller and tells the client host. A licence
/// refusal raises TranslationLicenceError.
/// </summary>
internal class ClientAuthenticator : IDisposable
{
    private readonly CommandLineArgs _commandLineArgs;
    private readonly ICommonConfigController _commonConfigController;

    public ClientAuthenticator(CommandLineArgs commandLineArgs, ICommonConfigController commonConfigController,
        IClientDataFolders clientDataFolders, ICapabilityManager capabilityManager)
    {
        _commandLineArgs = commandLineArgs;
        _commonConfigController = commonConfigController;
    }

    public event Action TranslationLicenceError;

    /// <summary>Signs in; throws when there is no server to sign in to or the server refuses.</summary>
    public void Authenticate()
    {
        if (string.IsNullOrEmpty(_commandLineArgs.Server))
        {
            throw new InvalidOperationException("No server to sign in to: start the client with -server host [-port N] -user name -password text");
        }
        var credentials = new ClientCredentials(AuthInfo.CreateFromStrings(_commandLineArgs.User, _commandLineArgs.Password),
            _commandLineArgs.Server + ":" + _commandLineArgs.ServerPort, AuthenticationMode.Program, Guid.NewGuid());
        ClientConfigHolder.SetClientCredentials(credentials);
        CommonConfig commonConfig;
        try
        {
            commonConfig = new ConfigProvider(credentials.GetMainServerUrl(), credentials.CreateConfigProviderHashProvider(), 30000)
                .GetSingleUserConfig(ClientsConfigPriority.Main);
        }
        catch (LicenseException)
        {
            TranslationLicenceError?.Invoke();
            throw;
        }
        var localConfig = new LocalConfig();
        localConfig.Initialize(commonConfig);
        commonConfig.SetChannelsConfig(localConfig.ConstructLocalChannelsConfig(commonConfig.ChannelsConfig, true));
        _commonConfigController.SetCommonConfig(commonConfig);
        ClientHost.AfterClientCreated(credentials);
    }

    public void Dispose()
    {
        ClientConfigHolder.SetClientCredentials(null);
    }
}
