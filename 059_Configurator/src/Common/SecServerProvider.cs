/*
 * Exposes a SecServer through ISecServerProvider. Each property reads the wrapped server on every
 * access, so later changes to that object show through.
 */
using System;
using Gardalor.Config;

namespace Configurator.Common
{
	/// <summary>
	/// Поставщик данных сервера.
	/// </summary>
	internal class SecServerProvider : ISecServerProvider
	{
		private readonly SecServer _secServer;

		public SecServerProvider(SecServer secServer)
		{
			_secServer = secServer;
		}

		public Guid Id
		{
			get { return _secServer.Id; }
		}

		public string Name
		{
			get { return _secServer.Name; }
		}

		public bool IsReplication
		{
			get { return _secServer.IsReplicationServer; }
		}

		public bool IsVideoAnalyticsServer
		{
			get { return _secServer.IsVideoAnalyticsServer(); }
		}

		public PlatformInformation PlatformInformation
		{
			get { return _secServer.PlatformInformation; }
		}

		/// <summary>
		/// Максимальное количество каналов по лицензии сервера.
		/// </summary>
		public int GetMaxChannelsCount()
		{
			// A server without licence parameters reports 0 channels rather than throwing.
			if (_secServer.LicParams == null)
				return 0;
			return _secServer.LicParams.MaxCameras;
		}

		/// <summary>
		/// Максимальное количество каналов регистраторов по лицензии сервера.
		/// </summary>
		public int GetMaxRegistratorChannelsCount()
		{
			// As with the camera limit, missing licence parameters give 0.
			if (_secServer.LicParams == null)
				return 0;
			return _secServer.LicParams.RegistratorChannels;
		}
	}
}
