using System;
using System.Threading.Tasks;
using Gardalor;
using Gardalor.ClientServer;
using Gardalor.ClientServer.ClientLib;
using Gardalor.ConfigProviding;
using Configurator.Common;

namespace Configurator.ConnectToServer
{
	/// <summary>
	/// Connects to a server and to its config storage off the UI thread and reports the outcome as a
	/// status instead of an exception.
	/// </summary>
	internal class AsyncServerConnector : IAsyncServerConnector
	{
		/// <summary>The configuration protocol this configurator speaks.</summary>
		public const string ConfiguratorProtocolVersion = "13";

		/// <summary>The product this configurator configures.</summary>
		public const string ConfiguratorProductType = "Gardalor";

		private readonly IServerConnector _serverConnector;

		public AsyncServerConnector(IServerConnector serverConnector)
		{
			_serverConnector = serverConnector;
		}

		/// <summary>
		/// A server that names another protocol version or product than this configurator's is
		/// refused; one that names none is taken as matching.
		/// </summary>
		public Task<ServerConnectionParams> GetServerConnectionParamsAsync(ServerCredentials credentials)
		{
			return Task.Run(() =>
			{
				ServerInfoEx serverInfo;
				string protocolVersion;
				string productType;
				try
				{
					serverInfo = _serverConnector.TryGetServerInfo(credentials, out protocolVersion, out productType);
				}
				catch (ServerNotAuthentificatedException)
				{
					return new ServerConnectionParams(ServerConnectionStatus.WrongUserNameOrPassword);
				}
				catch (Exception ex)
				{
					ex.SaveInLog("Could not connect to " + credentials.ServerUrl);
					return new ServerConnectionParams(ServerConnectionStatus.ServerConnectionError);
				}

				if (!string.IsNullOrEmpty(productType) && productType != ConfiguratorProductType)
				{
					return new ServerConnectionParams(ServerConnectionStatus.DifferentProductTypes, serverInfo);
				}
				bool? isServerVersionLess = CompareVersions(protocolVersion);
				if (serverInfo == null || isServerVersionLess != null && protocolVersion != ConfiguratorProtocolVersion)
				{
					return new ServerConnectionParams(ServerConnectionStatus.ConfigurationWrongVersion, serverInfo, isServerVersionLess);
				}
				if (serverInfo.ServerState == ServerStates.Blocked)
				{
					return new ServerConnectionParams(ServerConnectionStatus.BlockedServer, serverInfo, isServerVersionLess);
				}
				if (serverInfo.ServerState == ServerStates.Disabled)
				{
					return new ServerConnectionParams(ServerConnectionStatus.IncorrectLicence, serverInfo, isServerVersionLess);
				}
				if (_serverConnector.IsAuthInfoNonCorrect(credentials))
				{
					return new ServerConnectionParams(ServerConnectionStatus.WrongUserNameOrPassword, serverInfo, isServerVersionLess);
				}
				return new ServerConnectionParams(ServerConnectionStatus.Success, serverInfo, isServerVersionLess);
			});
		}

		/// <summary>
		/// Reads the storage's status and, when it is active, its id and the whole config. A storage
		/// the server can't reach, or reaches at a wrong address, is reported as lost.
		/// </summary>
		public Task<StorageConnectionParams> TryConnectToStorageAsync(ServerCredentials credentials)
		{
			return Task.Run(() =>
			{
				StorageStatus storageStatus = null;
				try
				{
					storageStatus = _serverConnector.GetStorageStatus(credentials);
					if (!storageStatus.IsActive || storageStatus.StorageUrlIsWrong)
					{
						return new StorageConnectionParams(StorageConnectionStatus.StorageIsLost, storageStatus);
					}
					Guid storageId = _serverConnector.GetStorageId(credentials);
					var config = _serverConnector.GetFullConfig(credentials);
					return new StorageConnectionParams(StorageConnectionStatus.Success, storageStatus, storageId, config);
				}
				catch (ConfigProviderAuthException)
				{
					return new StorageConnectionParams(StorageConnectionStatus.WrongUserOrPassword, storageStatus);
				}
				catch (ConfigProviderNoRigthsToConfigureException)
				{
					return new StorageConnectionParams(StorageConnectionStatus.NoAccessToConfigure, storageStatus);
				}
				catch (Exception ex)
				{
					ex.SaveInLog("Could not read the config storage through " + credentials.ServerUrl);
					return new StorageConnectionParams(StorageConnectionStatus.Unknown, storageStatus);
				}
			});
		}

		/// <summary>True when the server's version is older than this configurator's; null when either can't be read.</summary>
		private static bool? CompareVersions(string serverProtocolVersion)
		{
			int server;
			int own;
			if (!int.TryParse(serverProtocolVersion, out server) || !int.TryParse(ConfiguratorProtocolVersion, out own))
			{
				return null;
			}
			return server < own;
		}
	}
}
