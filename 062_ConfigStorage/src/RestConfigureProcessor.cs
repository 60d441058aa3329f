/*
 * Handles authenticated REST requests under /configure. When the config storage is not active, the
 * request is proxied to the storage server instead of being served here. Otherwise only admin
 * users pass. RestResourceResolver maps the URL to a resource, and the HTTP method picks Get,
 * Post, Put or Delete on it. Mutating methods then revalidate the config and save it. Every
 * failure is turned into an error answer inside ProcessRequest. A save exception becomes 409,
 * broken config becomes 400, and anything else goes to the generic Error handler.
 */
using System;
using System.IO;
using System.Net;
using System.Text;
using System.Threading.Tasks;
using Gardalor;
using Gardalor.Action_;
using Gardalor.CloudIntegration;
using Gardalor.ClientServer;
using Gardalor.Config;
using Gardalor.ConfigProviding;
using Gardalor.Network;
using Gardalor.Rest.Exceptions;
using Gardalor.Util.TaskUtility;
using ConfigStorage.Rest.Configure.Exceptions;

[RawRequestProcessorRegInfo(RequestName = "configure", NeedAuth = true, RequestProcessorType = typeof(RestConfigureProcessor))]
internal class RestConfigureProcessor : BaseRawRequestProcessor
{
    /// <summary>
    /// Highest accepted value of the rawrequestlifetime header. A request arriving with 5 or more
    /// is treated as looping.
    /// </summary>
    private const int _rawRequestMaxLifetime = 4;

    private static readonly IMcLogger _Logger = LoggerFactory.GetLogger("RestConfigure");
    /// <summary>
    /// Static, so every processor instance and its resolver share one provider over the holder's
    /// storage.
    /// </summary>
    private static readonly ConfigProvider2 _ConfigProvider =
        new StorageConfigProvider(ConfigStorageHolder.GetStorage());

    private readonly IStorageProvider _storageLocationService;
    private readonly IConfigSynchronizer _configStorageService;
    private readonly RestResourceResolver _restResourceResolver;
    private readonly IMultiServerDisabledFeaturesInfoProvider _multiServerDisabledFeaturesInfoProvider;
    private readonly ILicenseParametersReader _licenseParametersReader;

    public RestConfigureProcessor(
        IConfigSynchronizer configStorageService,
        IMultiServerDisabledFeaturesInfoProvider multiServerDisabledFeaturesInfoProvider,
        ILicenseParametersReader licenseParametersReader,
        IStorageProvider storageLocationService) : base(_Logger)
    {
        _configStorageService = configStorageService;
        _multiServerDisabledFeaturesInfoProvider = multiServerDisabledFeaturesInfoProvider;
        _licenseParametersReader = licenseParametersReader;
        _storageLocationService = storageLocationService;
        _restResourceResolver = new RestResourceResolver(_ConfigProvider);
    }

    /// <summary>
    /// Exceptions thrown anywhere inside the try, including proxy failures and
    /// RestForbiddenException, become the value sent by SendAnswer. The proxy path is the one path
    /// that returns without calling SendAnswer.
    /// </summary>
    public override void ProcessRequest()
    {
        object restApi;
        try
        {
            _Logger.LogInfo($"Start ({Request.RawUrl} | {Request.HttpMethod})");

            bool storageIsNotActive =
                !_configStorageService.ConfigProvider.GetStorageStatus().IsActive;
            if (storageIsNotActive)
            {
                SendToMainServer();
                return;
            }

            CommonConfig config = _configStorageService.ConfigProvider.GetConfig();
            var user = config.GetAuthorizedUser(RequestId);
            // Non-admins are rejected before the URL is even resolved. The forbidden exception
            // reaches the generic catch.
            if (!user.Group.IsAdmin)
            {
                throw new RestForbiddenException();
            }

            RestResourceBase restResource = _restResourceResolver.Resolve(Request.RawUrl);
            restApi = ProcessRestResource(restResource, config, user);
        }
        catch (ConfigStorageConfigurationSaveException e)
        {
            string message = $"Concurrent config modification is detected ({Request.RawUrl} | {Request.HttpMethod})";
            restApi = Error(HttpStatusCode.Conflict, message, e, sendJsonConverted: true);
        }
        catch (RestConfigurationBrokenException e)
        {
            var errorMessage = $"Rest configuration broken exception: {e.Message} ({Request.RawUrl} | {Request.HttpMethod})";

            restApi = Error(HttpStatusCode.BadRequest, errorMessage, e, sendJsonConverted: true);
        }
        catch (Exception e)
        {
            restApi = Error(e);
        }

        SendAnswer(restApi);
    }

    /// <summary>
    /// Forwards the current request to the storage location using the same scheme as the incoming
    /// connection. HTTPS stays HTTPS.
    /// </summary>
    private void SendToMainServer()
    {
        CheckLooping();

        // These CORS headers are set on this server's response before proxying.
        Response.AppendHeader("Access-Control-Allow-Origin", "*");
        Response.AppendHeader("Access-Control-Allow-Headers", "*");

        ServerLocation serverLocation = _storageLocationService.GetStorageInfo().StorageLocation;
        NetworkProtocol networkProtocol = Request.IsSecureConnection
            ? NetworkProtocol.Https
            : NetworkProtocol.Http;
        var rawRequestProcessorUrls = new ServerUrls(serverLocation, networkProtocol);
        var proxyClient = new ServerProxyClient(Context);
        async Task<bool> ProxyToMainServerAsync() =>
            await proxyClient.ProxyRequestAsync(rawRequestProcessorUrls, null);
        // The async proxy call is run to completion synchronously because ProcessRequest is
        // synchronous. A false result becomes a RestUnknownException for the caller's catch.
        bool successfullySent = TaskLauncher.RunTaskSynchronously(ProxyToMainServerAsync);
        if (!successfullySent)
        {
            throw new RestUnknownException(
                "Current server cannot proxy request to main server. Please, send REST API (/configure) requests to main server.");
        }
    }

    /// <summary>
    /// A hop counter in a request header guards against servers proxying to each other forever. A
    /// missing or unparsable header reads as 0 and is written back as 1. A value of 4 becomes 5,
    /// and a request arriving with 5 is rejected.
    /// </summary>
    private void CheckLooping()
    {
        int.TryParse(Request.Headers["rawrequestlifetime"], out int rawRequestLifetime);

        bool rawRequestProcessorIsLoopingRequest =
            rawRequestLifetime > _rawRequestMaxLifetime;
        if (rawRequestProcessorIsLoopingRequest)
        {
            throw new RestUnknownException(
                $"Request looping detected. Lifetime = {rawRequestLifetime}");
        }

        rawRequestLifetime++;
        Request.Headers["rawrequestlifetime"] = rawRequestLifetime.ToString();
    }

    /// <summary>
    /// Runs the resource handler for the request method and returns the response object. It saves
    /// the config only for mutating methods.
    /// </summary>
    private object ProcessRestResource(RestResourceBase restResource, CommonConfig config, User user)
    {
        object response;
        var needSaveConfig = false;

        // The parse result is ignored. An unrecognised method leaves the enum's default value,
        // which is then used for both the access check and the switch.
        Enum.TryParse(Request.HttpMethod, true, out HttpRequestMethod httpRequestMethod);
        // Access is checked before any handler runs, so a disallowed method never touches the
        // config.
        restResource.CheckAccessForProductType(_multiServerDisabledFeaturesInfoProvider, _licenseParametersReader, httpRequestMethod);

        switch (httpRequestMethod)
        {
            case HttpRequestMethod.Get:
                response = restResource.Get(config);
                break;

            case HttpRequestMethod.Post:
                // Mutating handlers work on the result of CloneJsonSerializable rather than the
                // instance returned by GetConfig. The same clone is later validated and saved.
                config = config.CloneJsonSerializable();
                using (var requestInputStreamReader = new StreamReader(Request.InputStream, Encoding.UTF8))
                {
                    string postDataStr = requestInputStreamReader.ReadToEnd();

                    _Logger.LogInfo($"Processing post ({postDataStr.Length} characters)");

                    response = restResource.Post(config, postDataStr);
                }
                needSaveConfig = true;
                break;

            case HttpRequestMethod.Put:
                config = config.CloneJsonSerializable();
                using (var requestInputStreamReader = new StreamReader(Request.InputStream, Encoding.UTF8))
                {
                    string postDataStr = requestInputStreamReader.ReadToEnd();

                    _Logger.LogInfo($"Processing put ({postDataStr.Length} characters)");

                    restResource.Put(config, postDataStr);
                    // PUT, like DELETE, answers with an empty object rather than a handler result.
                    response = new object();
                }
                needSaveConfig = true;
                break;

            case HttpRequestMethod.Delete:
                config = config.CloneJsonSerializable();
                using (var requestInputStreamReader = new StreamReader(Request.InputStream, Encoding.UTF8))
                {
                    string deleteDataStr = requestInputStreamReader.ReadToEnd();
                    // An empty body selects the parameterless Delete overload. Any content is
                    // passed on as the delete payload.
                    if (deleteDataStr == string.Empty)
                    {
                        restResource.Delete(config);
                    }
                    else
                    {
                        restResource.Delete(config, deleteDataStr);
                    }

                    _Logger.LogInfo($"Processing delete ({deleteDataStr.Length} characters)");

                    response = new object();
                }
                needSaveConfig = true;
                break;

            default:
                throw new RestNotFoundException();
        }

        // The order is notify, validate, then save. A validation failure throws before SaveConfig,
        // so a broken config is never written.
        if (needSaveConfig)
        {
            _Logger.LogInfo("Saving config");
            config.NotifyChannelsConfigChanged(null);
            CheckConfigurationBrokenErrors(config, user);
            _configStorageService.ConfigWriter.SaveConfig(config);
        }

        return response;
    }

    /// <summary>
    /// Runs ConfigBrokenChecker over the modified config for the user's group and collects every
    /// result description, each followed by a newline. For example, two results "A" and "B" give
    /// "A\nB\n". Any collected text aborts with RestConfigurationBrokenException, which
    /// ProcessRequest answers with 400.
    /// </summary>
    private void CheckConfigurationBrokenErrors(CommonConfig config, User user)
    {
        string validationResultErrors = string.Empty;
        var configErrorReporter = new ConfigErrorReporter();
        DisabledFeaturesInfo disabledFeaturesInfo =
            _multiServerDisabledFeaturesInfoProvider.GetDisabledFeaturesInfo();
        var configBrokenChecker =
            new ConfigBrokenChecker(config, user.Group, disabledFeaturesInfo, configErrorReporter);

        configBrokenChecker.ProcessValidation(validationResult =>
            validationResultErrors += validationResult.Description + Environment.NewLine);
        // FinishValidation runs only after ProcessValidation has reported its results through the
        // callback.
        configBrokenChecker.FinishValidation();

        if (!string.IsNullOrEmpty(validationResultErrors))
        {
            throw new RestConfigurationBrokenException(validationResultErrors);
        }
    }
}
