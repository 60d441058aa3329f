/*
 * Serves the authenticated "configex" raw request by loading the caller's configuration, shaping
 * it for the authorized user and writing it back as a UTF-8 body. ProcessRequest gets the
 * configuration from GetFullSingleUserConfig and hands it, with the resolved user and the server
 * name, to XmlConfigPreparer. It then serializes the result with a serializer picked from the
 * client time zone and the request content type. Load errors are logged inside
 * GetFullSingleUserConfig and give null; errors in later steps are logged and become status 500.
 */
using System;
using Gardalor.ClientServer;
using Gardalor.Config;
using Gardalor.Config.XmlSerialization;
using Gardalor.CommonTools;

[RawRequestProcessorRegInfo(NeedAuth = true, RequestName = "configex", RequestProcessorType = typeof(ConfigExRequestProcessor))]
internal class ConfigExRequestProcessor : RawRequestProcessorBase
{
    private readonly ISingleServerConfigProvider serverProvidingService;

    public ConfigExRequestProcessor(ISingleServerConfigProvider serverProvidingService)
    {
        this.serverProvidingService = serverProvidingService;
    }
    
    /// <summary>
    /// Any origin and any request header are allowed, so browser scripts served from other origins
    /// can call this endpoint.
    /// </summary>
    protected override void SetCorsHeaders()
    {
        Response.AddHeader("Access-Control-Allow-Origin", "*");
        Response.AddHeader("Access-Control-Allow-Headers", "*");
    }
    
    public override void ProcessRequest()
    {
        try
        {
            Tracker.WriteDebugTrace("ConfigEx");

            var fullSingleUserConfig = GetFullSingleUserConfig();            
            
            var authorizedUser = fullSingleUserConfig.GetAuthorizedUser(AuthInfo);
            XmlConfig xmlConfig = Gardalor.Config.XmlSerialization.XmlConfigPreparer.CreateXmlConfig(fullSingleUserConfig, authorizedUser,
                serverProvidingService.ServerName);

            // The same serializer supplies the response content type below, so the header always
            // matches the body format.
            var serializer = ConfigSerializer.Create(ClientTimeZone, Request.ContentType, false);
            string vXmlConfig = serializer.SerializeToString(xmlConfig);                        
            byte[] vUTF8Config = System.Text.Encoding.UTF8.GetBytes(vXmlConfig);

            Response.ContentType = serializer.GetHttpContentType();
            // The length is the byte count, not the string length: non-ASCII characters take more
            // than one UTF-8 byte each.
            Response.ContentLength = vUTF8Config.Length;
            Response.OutputStream.Write(vUTF8Config, 0, vUTF8Config.Length);
        }
        catch (Exception ex)
        {
            // Errors are logged here and, unless the answer has started, reported to the caller as
            // an internal server error.
            LoggerFactory.WriteRhExceptionTrace(ex, "EXC: Error when receiving HTTP configuration");
            if (!Response.IsStarted)
                Response.StatusCode = 500;
        }
    }
    
    CommonConfig GetFullSingleUserConfig()    {
        CommonConfig commonConfig = null;

        try
        {
            // The last argument is true here, the same value the single-user processor passes when
            // a client asks for ClientsConfigPriority.ChekPrimary.
            commonConfig = serverProvidingService.ConfigProviderService.TryGetConfigForUser(AuthInfo, string.Empty, true);
        }
        catch (Exception vException)
        {
            LoggerFactory.WriteRhExceptionTrace(vException, "Failed to be considered a configuration from backup");
        }

        return commonConfig;
    }
}
