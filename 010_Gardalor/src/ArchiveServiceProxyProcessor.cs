/*
 * Forwards an incoming HTTP request to the archive service named in the common config, adding
 * basic authorization. Subclasses supply only the path rewrite. ProcessRequest reads the config,
 * puts the Authorization header on the incoming request, rewrites the request URL through
 * MapRequestToPath, and blocks until the monitoring client has handled the call.
 */
using System;
using Gardalor.ClientServer;
using Gardalor.Config;
using Gardalor.Config.Services;
using Gardalor.Util;
using Gardalor.Util.TaskUtility;

abstract class ArchiveServiceProxyRequestProcessor : HttpHandlerBase
{
	readonly ICommonConfigReader _commonConfigReader;

	protected ArchiveServiceProxyRequestProcessor(ICommonConfigReader commonConfigReader)
	{
		_commonConfigReader = commonConfigReader;
	}

	/// <summary>
	/// Receives the incoming request URL and returns the path sent to the archive service.
	/// </summary>
	protected abstract string MapRequestToPath(string endPoint);

	public override void ProcessRequest()
	{
		CommonConfig config = _commonConfigReader.GetCommonConfig();
		BasicAuthorizationCredentials credentials = config.ArchiveServiceSettings.Credential;
		string credential = BasicAuthorizationHelper.ComposeBasicServerCredential(credentials.Login, credentials.Password);
		string uri = Gardalor.Util.UrlHelper.CombineUrl(config.ArchiveServiceSettings.ArchiveServiceUrl);
		ServerUrls url = new ServerUrls(uri);
		// Set on the incoming request before the client is built from that same request data.
		GetRequestProcessorData().GetRequest().GetHeaders()["Authorization"] = credential;
		var client = new MonitoringClient(GetRequestProcessorData());
		var uriRequest = GetRequestProcessorData().GetRequest().GetUrl();
		var newUri = MapRequestToPath(uriRequest);
		// Blocks on the async call; a false result is turned into a RequestProcessorException.
		var actionTask = TaskLauncher.RunTaskSynchronously(async () => await client.HandleRequest(url, newUri));
		if (!actionTask)
		{
			throw new RequestProcessorException("Internal error during proxy request to monitoring server");
		}
	}
}
