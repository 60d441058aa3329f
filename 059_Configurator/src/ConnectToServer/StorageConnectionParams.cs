using System;
using Gardalor.Config;
using Gardalor.ConfigProviding;

namespace Configurator.ConnectToServer
{
	/// <summary>What connecting to the server's config storage found: the outcome and, on success, the config.</summary>
	internal class StorageConnectionParams
	{
		public StorageConnectionParams(StorageConnectionStatus status, StorageStatus storageStatus = null,
			Guid storageId = default(Guid), CommonConfig config = null)
		{
			Status = status;
			StorageStatus = storageStatus;
			StorageId = storageId;
			Config = config;
		}

		public StorageConnectionStatus Status { get; }

		public StorageStatus StorageStatus { get; }

		public Guid StorageId { get; }

		public CommonConfig Config { get; }
	}
}
