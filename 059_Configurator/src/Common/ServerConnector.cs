using Gardalor.ClientServer;
using Gardalor.ClientServer.ClientLib;
using Gardalor.ConfigProviding;
using Gardalor.ConfigProviding.Requests;
using Gardalor.Config;
using System;
using System.Threading.Tasks;

namespace Configurator.Common
{
	/// <summary>
	/// Обертка над сервер посредник. Нужна для того, чтобы иметь возможность подменять вызовы в unit-тестах.
	/// </summary>
	internal class ServerConnector: IServerConnector
	{
		/// <summary>
		/// Проверить подключение к серверу и получить информацию о нём (<see cref="ServerInfoEx"/>).
		/// </summary>
		/// <returns>информация о сервере или null - если не поддерживается серверо получение расширенной информации</returns>
		public ServerInfoEx TryGetServerInfo(ServerCredentials credentials, out string protocolVersion, out string productType)
		{
			// Returns null when the server answers with plain ServerInfo instead of the extended
			// type; the protocol version and product type are read in either case.
			using (var client = new ArchiveConnection(new ServerInfoRequest(new ServerUrls(credentials.ServerUrl))))
			{
				var res = client.GetResult() as ServerInfoEx;
				protocolVersion = client.ServerProtocolVersion;
				productType = client.ServerProductType;
				return res;
			}
		}

		/// <summary>
		/// Проверить подключение к серверу и получить информацию о нём (<see cref="ServerInfoEx"/>).
		/// </summary>
		/// <returns>информация о сервере или null - если не поддерживается серверо получение расширенной информации</returns>
		public ServerInfoEx TryGetServerInfo(ServerUrls serverUrls, out string protocolVersion, out string productType)
		{
			using (var client = new ArchiveConnection(new ServerInfoRequest(serverUrls)))
			{
				var res = client.GetResult() as ServerInfoEx;
				protocolVersion = client.ServerProtocolVersion;
				productType = client.ServerProductType;
				return res;
			}
		}

		public StorageStatus GetStorageStatus(ServerCredentials credentials)
		{
			var configProvider = new AdvancedConfigProvider(new ServerUrls(credentials.ServerUrl), credentials.AuthInfo);
			return configProvider.GetStorageStatus();
		}

		public Guid GetStorageId(ServerCredentials credentials)
		{
			var configProvider = new AdvancedConfigProvider(new ServerUrls(credentials.ServerUrl), credentials.AuthInfo);
			return configProvider.GetStorageId();
		}

		public CommonConfig GetFullConfig(ServerCredentials credentials)
		{
			var configProvider = new AdvancedConfigProvider(new ServerUrls(credentials.ServerUrl), credentials.AuthInfo);
			return configProvider.GetFullConfig();
		}

		public bool IsAuthInfoNonCorrect(ServerCredentials credentials)
		{
			try
			{
				// Only the time request is built with a 15-second timeout; the result is judged by
				// which exception type is thrown.
				var time = new SetOrGetTimeRequest(new ServerUrls(credentials.ServerUrl), credentials.AuthInfo, SetOrGetTimeRequest.SetOrGetTimeAction.GetTime, 0)
				{
					TimeoutMs = 15000
				};
				using (var connection = new ArchiveConnection(time))
				{
					// The answer, or the server's refusal, is read only here.
					connection.GetResult();
				}
			}
			catch (Exception ex)
			{
				// Exact type comparison: subclasses of these exceptions fall through to false.
				if (ex.GetType() == typeof(ServerConnectionException))
				{
					return false;
				}
				if (ex.GetType() == typeof(ServerNotAuthentificatedException))
				{
					// Only an authentication rejection means the credentials are wrong; connection
					// errors and success both give false.
					return true;
				}
				return false;
			}

			// Подключились к серверу без ошибок
			// Если мы имеем право обращаться к серверу запрос не должен был зафэйлиться
			return false;
		}

		public async Task MakeCurrentServerMainFromBackupAsync(ServerCredentials credentials)
		{
			// Runs the blocking provider calls on a thread-pool thread so the caller is not
			// blocked.
			await Task.Run(() =>
			{
				var configProvider = new AdvancedConfigProvider(new ServerUrls(credentials.ServerUrl),
					credentials.AuthInfo);
				// The current storage location is turned into URLs with the credentials' protocol
				// and passed on as the main server.
				var storageLocation = configProvider.GetStorageLocation(true);
				var urls = new ServerUrls(storageLocation, credentials.NetworkProtocol);
				configProvider.MakeCurrentServerMainFromBackup(urls);
			});
		}
	}
}
