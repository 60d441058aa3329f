/*
 * Resolves and caches the base URLs for the bot and smart assistant services, and holds string
 * constants naming service and request methods. Each URL getter resolves its value once and stores
 * it in a field, so later changes to the file or debug parameter go unseen while a cached value
 * exists. The bot URL falls back to a built-in default when the config file is missing or
 * unreadable.
 */
using Gardalor;
using System;
using System.IO;

// ReSharper disable once CheckNamespace

internal class ServiceUrlProvider2 : IService
{
	private const string BOT_URL = "BotUrl";
	private const string DEFAULT_BOT_URL = "https://bot.messenger.example/";
	private const string SA_DEFAULT_URL = "https://smartassistant.messenger.example/";

	private string botUrl;
	private string smartAssistantUrl;

	public string BotUrl
	{
		get
		{
			if (string.IsNullOrEmpty(botUrl))
			{
				// The bot URL is read from a file named BotUrl in the cluster config directory.
				// The file text is used with leading and trailing whitespace, such as a trailing
				// newline, removed.
				botUrl = GetServiceUrlFromFile(BOT_URL,
					DEFAULT_BOT_URL, LoggerFactory.GetLogger("MessengerBotService"));
			}
			return botUrl;
		}
		// Setting null or empty makes the next read resolve from the file again.
		set => botUrl = value;
	}

	public string SmartAssistantUrl
	{
		get
		{
			if (!string.IsNullOrEmpty(smartAssistantUrl))
			{
				return smartAssistantUrl;
			}
			var dsaParam = DebugParams.Instance.DebugSmartAssistantParams.WebServiceAddress;
			// An empty debug address counts as unset, so the default is used.
			smartAssistantUrl = !string.IsNullOrEmpty(dsaParam) ? dsaParam : SA_DEFAULT_URL;
			DefaultLoggerHost.Logger?.LogInfo($"SmartAssistantServiceUrl: {smartAssistantUrl}");
			return smartAssistantUrl;
		}
	}

	private static string GetServiceUrlFromFile(string fileName, string defaultUrl,
	                                            Gardalor.IMcLogger logger)
	{
		var filePath = Path.Combine(ClusterCoreConfig.ConfigDirPath, fileName);
		// A missing file returns the default without logging, unlike a failed read below.
		if (!File.Exists(filePath)) return defaultUrl;
		try
		{
			// An empty file yields an empty string, which the BotUrl getter treats as uncached and
			// re-reads on every access.
			return File.ReadAllText(filePath).Trim();
		}
		catch (Exception ex)
		{
			logger.LogException(ex, $"Could not read service url from file {fileName}. Use {defaultUrl}");
		}
		return defaultUrl;
	}
}

internal sealed class ServiceMethodNames
{
	public const string SendMessage = "SendMessage";
	public const string PostFrame = "PostFrame";
	public const string PostServerInfo = "PostServerInfo";
	public const string UpdateConfig = "UpdateConfig";
	public const string PostSystemEvent = "PostSystemEvent";
	public const string DeleteSystem = "DeleteSystem";
}

internal sealed class ProcessRequestMethods
{
	public const string ProcessRequest = "ProcessRequest";
}
