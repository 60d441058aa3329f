/*
 * Talks to the config server named by the ServerUrls it is given. Each remote method builds one
 * request with the stored credentials, sets the shared timeout on it and hands it to
 * ArchiveConnection. Queries use ExecuteRequest and cast its result; any failure, and a null
 * result in most of them, becomes a ConfigStorageException. Commands use SendRequest, which
 * returns an exception object, and rethrow it wrapped when it is not null. ReceiveConfig builds on
 * ReceiveConfigBytes by unzipping the bytes and deserializing a CommonConfig.
 */
using System;
using Gardalor;
using Gardalor.Util;
using ConfigStorage.Requests;
using ConfigStorage.StorageProviding;
using Localization;
using Gardalor.Config;
using System.Linq;
using Gardalor.ClientServer;
using Gardalor.ClientServer.RemoteClientControl;
using Gardalor.ClientServer.Videowall;
using Gardalor.ConfigProviding;
using ServerRequest = Gardalor.ClientServer.ServerRequest;

internal class ServerStorageClient : IConfigServerConnection
{
	private readonly AuthInfo _authInfo;
	private readonly ServerUrls _serverUrls;
	/// <summary>
	/// The timeout is in milliseconds, 60000 unless given, and is set on every request.
	/// ReceiveStorageStatus is the one exception: it caps the value at 15000.
	/// </summary>
	private readonly int _timeout;

	public ServerStorageClient(ServerUrls serverUrls, AuthInfo authInfo, int timeout = 60000)
	{
		_serverUrls = serverUrls;
		_authInfo = authInfo;
		_timeout = timeout;
	}

	public ServerAttachmentStatus ReceiveServerAttachmentStatus(Guid serverId)
	{
		try
		{
			var request = new Gardalor.ClientServer.ServerAttachmentStatusRequest(_serverUrls, _authInfo,
																			  serverId);
			request.TimeoutMs = _timeout;
			// Both the cast and the null check are inside the try. So the exception thrown for a
			// null response is caught below and wrapped again: callers see the "(2)" message with
			// the first message as its inner exception.
			var response = (Box<ServerAttachmentStatus>)ArchiveConnection.ExecuteRequest(request);
			if (response == null)
			{
				throw new ConfigStorageException(string.Format("Error when receiving receipteisserverdachedfromstorage (Serverid = {0}) on server", serverId));
			}
			return response.Value;
		}
		catch (Exception ex)
		{
			throw new ConfigStorageException(string.Format("Error when receiving receipteisserverdachedfromstorage (Serverid = {0}) on server (2)", serverId), ex);
		}
	}

	public void ActivateStorage(Guid storageId)
	{
		var request = new ActivateStorageRequest(_serverUrls, _authInfo, storageId);
		request.TimeoutMs = _timeout;
		// A null return means the request succeeded. A non-null exception is wrapped so that
		// callers only have to catch ConfigStorageException.
		var exception = ArchiveConnection.SendRequest(request);
		if (exception != null)
		{
			throw new ConfigStorageException("Error when activating the ECC on the server", exception);
		}
	}

	public void DeleteServer(Guid serverId)
	{
		var request = new DetachServerRequest(_serverUrls, _authInfo, serverId);
		request.TimeoutMs = _timeout;
		var exception = ArchiveConnection.SendRequest(request);
		if (exception != null)
		{
			throw new ConfigStorageException(string.Format("Error when deleting the server (Serverid = {0}) on server", serverId), exception);
		}
	}

	public void SaveServerLicense(LicParams param, Guid serverId)
	{
		var request = new SaveServerLicenseToStorageRequest(_serverUrls, _authInfo, serverId, param);
		request.TimeoutMs = _timeout;
		Exception exception = ArchiveConnection.SendRequest(request);
		if (exception != null)
		{
			throw new ConfigStorageException(string.Format("Error while saving licenses (Serverid = {0}) on server", serverId), exception);
		}
	}

	/// <summary>
	/// Sends clientsInfo for the given server through a clients-info request; no host name is
	/// computed here.
	/// </summary>
	public void SaveServerHostName(string clientsInfo, Guid serverId)
	{
		var request = new ConfigStorage.Requests.SaveClientsInfoToStorageRequest(_serverUrls, _authInfo, serverId, clientsInfo);
		request.TimeoutMs = _timeout;
		var exception = ArchiveConnection.SendRequest(request);
		if (exception != null)
		{
			throw new ConfigStorageException(string.Format("Error while maintaining customer information (Serverid = {0}) on server", serverId), exception);
		}
	}

	public SystemRemoteClientsInfo ReceiveRemoteClientsInfo()
	{
		try
		{
			var request = new Gardalor.ClientServer.RemoteClientControl.SystemRemoteClientsInfoRequest(_serverUrls, _authInfo);
			request.TimeoutMs = _timeout;
			// There is no null check, so a null response reaches the caller as null. A response of
			// the wrong type fails the cast inside the try and is wrapped.
			return (SystemRemoteClientsInfo)ArchiveConnection.ExecuteRequest(request);
		}
		catch (Exception ex)
		{
			throw new ConfigStorageException("Error when receiving a list of connected clients", ex);
		}
	}

	public byte[] ReceiveConfigBytes()
	{
		byte[] result;
		try
		{
			var request = new GetFullZippedConfigRequest(_serverUrls, _authInfo);
			request.TimeoutMs = _timeout;
			// A bad cast is caught and reported as ErrorGetConfig. The null check sits outside the
			// try, so its GetConfigIsNull exception reaches the caller unwrapped.
			result = (byte[])ArchiveConnection.ExecuteRequest(request);
		}
		catch (Exception ex)
		{
			throw new ConfigStorageException(Strings.ConfigStorage.Errors.ErrorGetConfig, ex);
		}
		if (result == null)
		{
			throw new ConfigStorageException(Strings.ConfigStorage.Errors.GetConfigIsNull);
		}
		return result;
	}

	public ConfigStorage.Common.DateTimeLabel ReceiveLastUpdateTimeLabel()
	{
		try
		{
			var request = new ConfigStorage.Requests.GetStorageDateTimeLabelRequest(_serverUrls, _authInfo);
			request.TimeoutMs = _timeout;
			// As with ReceiveRemoteClientsInfo, a null label is returned as is.
			return (ConfigStorage.Common.DateTimeLabel)ArchiveConnection.ExecuteRequest(request);
		}
		catch (Exception ex)
		{
			throw new ConfigStorageException("Error when receiving current time on the server", ex);
		}
	}

	public void SaveServerSettings(Guid serverId, IServerPorts ports)
	{
		// Only the HTTP and HTTPS ports are read from ports.
		var request = new Gardalor.ClientServer.SaveServerPortRequest(_serverUrls,
																	  serverId, ports.HttpPort, ports.HttpsPort,
																	  _authInfo);
		request.TimeoutMs = _timeout;
		var exception = ArchiveConnection.SendRequest(request);
		if (exception != null)
		{
			throw new ConfigStorageException(Strings.ConfigStorage.Errors.ErrorChangePort, exception);
		}
	}

	public void SaveServerUrl(Guid serverId, string timeZone)
	{
		// Despite the method name, the value sent is the time zone string, through a time-zone
		// request.
		var request = new ConfigStorage.Requests.SaveServerTimeZoneRequest(_serverUrls, serverId, _authInfo, timeZone);
		request.TimeoutMs = _timeout;
		var exception = ArchiveConnection.SendRequest(request);
		if (exception != null)
		{
			throw new ConfigStorageException(Strings.ConfigStorage.Errors.ErrorChangeTimeZone, exception);
		}
	}
	
	public void SendServerPlatformInformation(Guid changedServerId,
		PlatformInformation platformInformation)
	{
		var request = new Gardalor.ClientServer.SaveServerPlatformInformationRequest(
			_serverUrls,
			changedServerId,
			platformInformation,
			_authInfo);
		request.TimeoutMs = _timeout;
		var exception = ArchiveConnection.SendRequest(request);
		if (exception != null)
		{
			throw new ConfigStorageException(Strings.ConfigStorage.Errors.CommonConfigException, exception);
		}
	}

	public void SendServerConfigBytes(byte[] plan, Guid serverId)
	{
		// The plan bytes are passed through unchanged; the matching read is
		// ReceiveServerConfigBytes.
		var request = new SavePlanRequest(_serverUrls,
														  _authInfo, serverId, plan);
		request.TimeoutMs = _timeout;
		var exception = ArchiveConnection.SendRequest(request);
		if (exception != null)
		{
			throw new ConfigStorageException(Strings.ConfigStorage.Errors.ErrorSavePlan, exception);
		}
	}

	public Gardalor.Config.CommonConfig ReceiveConfig()
	{
		var param = ReceiveConfigBytes();
		if (param != null)
		{
			// The bytes are treated as a gzip stream. Both streams are disposed once the config is
			// deserialized. Errors from decompression or deserialization are not wrapped in
			// ConfigStorageException.
			using (var memoryStream = new System.IO.MemoryStream(param))
			using (var gzipStream = new System.IO.Compression.GZipStream(memoryStream, System.IO.Compression.CompressionMode.Decompress))
			{
				return ConfigDeserializer.DeserializeFromStream<Gardalor.Config.CommonConfig>(gzipStream);
			}
		}
		return null;
	}

	public StorageStatus ReceiveStorageStatus()
	{
		StorageStatus param;
		try
		{
			var request = new Gardalor.ClientServer.GetStorageStatusRequest(_serverUrls,
																			_authInfo);
			// Caps the status query at 15 seconds. For example, the default 60000 becomes 15000,
			// while a timeout of 5000 stays 5000.
			request.TimeoutMs = Math.Min(15000, _timeout);
			param = (StorageStatus)ArchiveConnection.ExecuteRequest(request);
		}
		catch (Exception ex)
		{
			throw new ConfigStorageException(Strings.ConfigStorage.Errors.ErrorGetStorageStatus, ex);
		}
		if (param == null)
		{
			throw new ConfigStorageException(Strings.ConfigStorage.Errors.StorageStatusIsNull);
		}
		return param;
	}

	public byte[] ReceiveServerConfigBytes(Guid serverId)
	{
		byte[] result;
		try
		{
			var request = new GetPlanRequest(_serverUrls,
														 _authInfo, serverId);
			request.TimeoutMs = _timeout;
			// Fetches the stored plan for a single server. A null plan is rejected outside the
			// try, so the ErrorPlanIsNull exception is not wrapped again.
			result = (byte[])ArchiveConnection.ExecuteRequest(request);
		}
		catch (Exception ex)
		{
			throw new ConfigStorageException(Strings.ConfigStorage.Errors.ErrorGetPlan, ex);
		}
		if (result == null)
		{
			throw new ConfigStorageException(Strings.ConfigStorage.Errors.ErrorPlanIsNull);
		}
		return result;
	}

	public CommonConfigInfo ReceiveStorageCommonConfigInfo()
	{
		CommonConfigInfo param;
		try
		{
			var request = new Gardalor.ClientServer.GetStorageCommonConfigInfoRequest(_serverUrls,
																						  _authInfo);
			request.TimeoutMs = _timeout;
			// The null check below is outside the try, so the "zero" message reaches the caller
			// unwrapped.
			param = (CommonConfigInfo)ArchiveConnection.ExecuteRequest(request);
		}
		catch (Exception ex)
		{
			throw new ConfigStorageException(
				"Could not get CommonConfiginfo", ex);
		}
		if (param == null)
		{
			throw new ConfigStorageException("Error receiving ReceiveStorageCommonConfiginfo on the server: zero");
		}
		return param;
	}

	public Gardalor.ClientServer.Videowall.VideowallConfig ReceiveVideowallConfig()
	{
		Gardalor.ClientServer.Videowall.VideowallConfig param;
		try
		{
			var request = new Gardalor.ClientServer.GetVideowallConfigRequest(_serverUrls,
																				  _authInfo);
			request.TimeoutMs = _timeout;
			// A response of the wrong type fails the cast inside the try and is reported as
			// ErrorGetVideowallConfig.
			param = (Gardalor.ClientServer.Videowall.VideowallConfig)ArchiveConnection.ExecuteRequest(request);
		}
		catch (Exception ex)
		{
			throw new ConfigStorageException(Strings.ConfigStorage.Errors.ErrorGetVideowallConfig, ex);
		}
		if (param == null)
		{
			throw new ConfigStorageException(Strings.ConfigStorage.Errors.ErrorVideowallConfigIsNull);
		}
		return param;
	}
}
