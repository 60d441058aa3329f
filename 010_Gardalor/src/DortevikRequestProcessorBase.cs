/*
 * Serves Dortevik HTTP requests. Each request is first checked against two switches: the server
 * settings and the license must both enable the integration. The code then picks the server that
 * owns the request and either runs the subclass's ProcessLocally or forwards the request to that
 * server. A forwarded request carries a flag header, so the receiving server handles it itself
 * instead of routing it again. Routing reads the static CachedMultiServerConfig, which
 * RefreshCachedConfig replaces on a timer. Every failure is turned into a JSON error response and
 * written to the "DortevikErrors" log.
 */
using Gardalor.Archiving;
using Gardalor.Config;
using Gardalor.Config.ConfigProviding;
using Gardalor.Network;
using Gardalor.Util.TaskUtility;
using System;
using System.Globalization;
using System.Linq;
using System.Net;
using System.Web;
using Gardalor;
using Gardalor.ClientServer;

internal abstract class DortevikRequestProcessorBase : HttpHandlerBase
{
	/// <summary>
	/// Header name whose presence with any non-empty value marks a request as already forwarded by
	/// another server.
	/// </summary>
	public const string ProxyDortevikRequestFlagKey = "IsProxyDortevikRequest";

	/// <summary>
	/// Shared by every processor instance and subclass, and stays null until RefreshCachedConfig
	/// first assigns it.
	/// </summary>
	protected static Gardalor.Config.ServersConfig CachedMultiServerConfig;

	protected readonly System.Guid ServerId;
	/// <summary>
	/// Static and passed by ref to TickTimer.IsElapsed, so one refresh interval is shared by all
	/// instances rather than tracked per processor.
	/// </summary>
	private static Nullable<int> _configRefreshTimer = default(Nullable<int>);
	private readonly Gardalor.Config.ILicenseParametersReader _licenseParametersReader;
	private readonly Gardalor.Config.ServerSettings _serverSettings;
	private readonly Gardalor.ConfigProviding.IServersConfigReader _multiServersCommonConfigReader;

	/// <summary>
	/// Requests of these exact types are always handled on the receiving server without a camera
	/// lookup. Contains compares types exactly, so a subclass of one of them is not matched.
	/// </summary>
	private static readonly Type[] LocallyProcessedTypes = new Type[]
	                                                       {
		                                                       typeof(CamerasListProcessor),
		                                                       typeof(DeviceInfoProcessor),
		                                                       typeof(DownloadArchiveFileProcessor)
	                                                       };

	private static readonly LogWriter _errorLog = new LogWriter("DortevikErrors", 10000);

	protected DortevikRequestProcessorBase(
		Gardalor.Config.ConfigProviding.IServerSettingsCache serverSettingsCache,
		Gardalor.Config.ILicenseParametersReader licenseParametersReader, Gardalor.Config.ISingleServerConfigReader singleServerConfigReader,
		Gardalor.ConfigProviding.IServersConfigReader multiServersCommonConfigReader)
		:
		base()
	{
		_licenseParametersReader = licenseParametersReader;
		// Settings are fetched once per instance here and then consulted on every ProcessRequest
		// call.
		_serverSettings = serverSettingsCache.GetCachedServerSettings();
		_multiServersCommonConfigReader = multiServersCommonConfigReader;
		ServerId = singleServerConfigReader.TryGetServerId();
	}

	/// <summary>
	/// Sealed so subclasses cannot bypass the enablement check, routing or error handling; they
	/// only supply ProcessLocally.
	/// </summary>
	public sealed override void ProcessRequest()
	{
		try
		{
			// Both the settings switch and the license flag must be true; either one false rejects
			// the request with a 400 error.
			if (!_serverSettings.IsDortevikIntegrationEnabled || !_licenseParametersReader.LicenseParameters.DortevikIntegration)
			{
				throw new RequestProcessorFailedException("Dortevik integration is not enabled in server settings");
			}

			Guid guid = GetTargetServerId();
			// True for forwarded requests, for the locally processed types, and for cameras bound
			// to this server.
			if (ServerId == guid)
			{
				ProcessLocally();
			}
			else
			{
				ProxyRequest(guid);
			}
		}
		catch (RequestProcessorFailedException e)
		{
			// A RequestProcessorFailedException's message is sent to the client with the default
			// 400 status.
			SendError(e.Message);
			_errorLog.LogError($"An error occurred while request \"{GetRequest().GetUrl()}\" processing", e, string.Empty);
		}
		catch (Exception e)
		{
			// Any other exception only sends a generic text with 500, and its details go to the
			// log alone.
			SendError("Internal error while processing request", System.Net.HttpStatusCode.InternalServerError);
			_errorLog.LogError($"An error occurred while request \"{GetRequest().GetUrl()}\" processing", e, string.Empty);
		}
	}

	protected override void RefreshCachedConfig()
	{
		// The multi-server config is reloaded at most once per DEFAULT_REQUEST_TIMEOUT_MS across
		// all instances, while the base refresh below runs on every call.
		if (TickTimer.IsElapsed(ref _configRefreshTimer, DEFAULT_REQUEST_TIMEOUT_MS))
		{
			CachedMultiServerConfig = _multiServersCommonConfigReader.GetConfig();
		}

		base.RefreshCachedConfig();
	}

	protected abstract void ProcessLocally();

	protected Guid ParseCameraId()
	{
		if (!Guid.TryParse(GetRequiredParameter("cameraid"), out Guid cameraId))
		{
			throw new RequestProcessorFailedException("The parameter \"cameraId\" has invalid format");
		}

		return cameraId;
	}

	protected DateTime ParseDateTimeParameter(string paramName)
	{
		// A value without zone information is read as local time; AdjustToUniversal then returns
		// it converted to UTC.
		if (!DateTime.TryParse(GetRequiredParameter(paramName), CultureInfo.InvariantCulture, DateTimeStyles.AssumeLocal | DateTimeStyles.AdjustToUniversal, out DateTime dateTime))
		{
			throw new RequestProcessorFailedException($"The parameter \"{paramName}\" has invalid format");
		}

		return dateTime;
	}

	protected double ParseDoubleParameter(string paramName)
	{
		// NumberStyles.Number with the invariant culture accepts signs, surrounding whitespace, a
		// '.' decimal point and ',' group separators, so "1,234.5" gives 1234.5; exponent notation
		// is rejected.
		if (!double.TryParse(GetRequiredParameter(paramName), NumberStyles.Number, CultureInfo.InvariantCulture, out double value))
		{
			throw new RequestProcessorFailedException($"The parameter \"{paramName}\" has invalid format");
		}

		return value;
	}

	protected string GetRequiredParameter(string paramName)
	{
		if (!GetQueryParameters().ContainsKey(paramName))
		{
			throw new RequestProcessorFailedException($"A \"{paramName}\" parameter is required");
		}

		// The raw value is URL-decoded before being returned, so callers always get decoded text.
		return HttpUtility.UrlDecode(GetQueryParameters()[paramName]);
	}

	protected void SendError(string message, HttpStatusCode httpStatusCode = HttpStatusCode.BadRequest)
	{
		var errorResponse = new ErrorResponse2
		{
			Message = message
		};

		SendResponse(errorResponse, httpStatusCode);
	}

	protected void SendResponse(object responseObj, HttpStatusCode httpStatusCode = HttpStatusCode.OK)
	{
		string responseStr = JsonDeserializer.Serialize(responseObj, true);
		WriteResponse(httpStatusCode, responseStr, false);
	}

	private Guid GetTargetServerId()
	{
		// A forwarded request is never routed again, which stops servers from bouncing a request
		// between each other.
		if (!IsOriginalRequest())
		{
			return ServerId;
		}

		var type = GetType();
		if (LocallyProcessedTypes.Contains(type))
		{
			return ServerId;
		}

		Guid cameraId = ParseCameraId();

		// A camera missing from the cached bindings ends the request with a 400 error naming the
		// channel.
		if (!CachedMultiServerConfig.ChannelBindings.TryGetValue(cameraId, out ChannelBindings binding))
		{
			throw new RequestProcessorFailedException(string.Format($"The channel '{cameraId}' doesn't exist"));
		}

		return binding.ServerId;
	}

	private bool IsOriginalRequest()
	{
		return string.IsNullOrEmpty(GetRequest().GetHeaders()[ProxyDortevikRequestFlagKey]);
	}

	private void ProxyRequest(Guid serverId)
	{
		string currentHostname = GetRequest().GetHost();
		// The flag is written into the current request's headers so the forwarded copy carries it.
		GetRequest().GetHeaders()[ProxyDortevikRequestFlagKey] = "true";
		// X-Forwarded-Host is only set when absent, so the first server's host is kept across
		// several hops.
		if (string.IsNullOrEmpty(GetRequest().GetHeaders()["X-Forwarded-Host"]))
		{
			GetRequest().GetHeaders()["X-Forwarded-Host"] = currentHostname;
		}

		// First throws if the bound server is absent from Servers; ProcessRequest reports that as
		// a generic 500.
		Gardalor.Config.SecServer server = CachedMultiServerConfig.Servers.First(candidate => candidate.Id == serverId);
		var serverUrls = server.GetServerUrls(NetworkProtocol.Http);

		var requestSender = new MonitoringClient(GetContext());
		// Blocks the handler until the forward finishes; a false result becomes a 400 error.
		if (!TaskLauncher.RunTaskSynchronously(() => requestSender.FetchProxyRequest(serverUrls, null)))
		{
			throw new RequestProcessorFailedException("Unable to proxy request to another server");
		}
	}
}
