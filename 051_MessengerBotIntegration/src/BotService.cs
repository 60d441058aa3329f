/*
 * Resolves two service base URLs on first read and caches each in a field. BotUrl comes from a
 * file under the server configuration path and falls back to a fixed default when the file is
 * absent or unreadable. SmartAssistantUrl prefers a debug-parameter address over its default and
 * logs the chosen URL. A null or empty cached value counts as unresolved and is looked up again.
 */
using System;
using Gardalor;

internal class BotService : HttpModule, IService
{
    private const string BotUrlOptionName = "BotUrl";
    //service url by default
    private const string DefaultBotUrl = "https://bot.example/";
    private const string DefaulSmartAssistantServiceUrl = "https://smartassistant.example/";

    private string botUrl;
    private string _smartAssistantClientUrl;

    public string BotUrl
    {
        get
        {
            if (!string.IsNullOrEmpty(botUrl))
                return botUrl;

            // The option name doubles as the file name under the server configuration path; the
            // file's text, with leading and trailing whitespace removed, becomes the URL.
            botUrl = GetServiceUrl(BotUrlOptionName, DefaultBotUrl, Logger.GetLogger("MessengerBotService"));

            return botUrl;
        }
        set
        {
            // Assigning null or empty makes the next get resolve the URL again from the file.
            botUrl = value;
        }
    }

    public string SmartAssistantUrl
    {
        get
        {
            if (!string.IsNullOrEmpty(_smartAssistantClientUrl))
                return _smartAssistantClientUrl;

            var debugServiceUrl = DebugParams.Instance.DebugSmartAssistantParams.WebServiceAddress;

            // An empty or null debug address selects the default URL.
            _smartAssistantClientUrl = !string.IsNullOrEmpty(debugServiceUrl) ? debugServiceUrl : DefaulSmartAssistantServiceUrl;
            // The null-conditional call skips logging when no logger is set.
            MessengerBotLogging.Logger?.LogInfo("SmartAssistantServiceUrl: " + _smartAssistantClientUrl);
            return _smartAssistantClientUrl;
        }
    }

    private static string GetServiceUrl(string fileName, string defaultUrl, IMcLogger logger)
    {
        // Checking existence first returns the default for a missing file without logging an
        // exception.
        if (!System.IO.File.Exists(System.IO.Path.Combine(ClientLib.ServiceModel.ServerConfigurationPath, fileName)))
            return defaultUrl;

        try
        {
            return System.IO.File.ReadAllText(System.IO.Path.Combine(ClientLib.ServiceModel.ServerConfigurationPath, fileName)).Trim();
        }
        catch (Exception exception)
        {
            // After a failed read, the method falls through and returns the default.
            logger.LogException(exception, "Could not read service url from file " + fileName + ". Use " + defaultUrl);
        }

        return defaultUrl;
    }
}
