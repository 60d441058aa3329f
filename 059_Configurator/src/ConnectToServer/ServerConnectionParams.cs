using Gardalor.ClientServer;

namespace Configurator.ConnectToServer
{
	/// <summary>What connecting to a server found: the outcome and, when the server answered, its information.</summary>
	internal class ServerConnectionParams
	{
		public ServerConnectionParams(ServerConnectionStatus status, ServerInfoEx serverInfo = null,
			bool? isServerVersionLessConfiguratorVersion = null)
		{
			Status = status;
			ServerInfo = serverInfo;
			IsServerVersionLessConfiguratorVersion = isServerVersionLessConfiguratorVersion;
		}

		public ServerConnectionStatus Status { get; }

		public ServerInfoEx ServerInfo { get; }

		/// <summary>Null when the versions could not be compared.</summary>
		public bool? IsServerVersionLessConfiguratorVersion { get; }
	}
}
