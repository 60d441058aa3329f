/*
 * Bundles the tool set, a plate database client cache and a database presenter into one read-only
 * context. The public factories differ only in how they build the remote provider: from the tool
 * set, plugin id and channel, or from an existing database description. Both then take a shared
 * path that fetches the cache for that provider from the process-wide cache manager and obtains a
 * presenter over that cache.
 */
using PlateRecognition.Client.CarDatabase;
using Gardalor;
using System;

namespace PlateRecognition.Client.Common
{
	internal class CarContext : ICarContext
	{
		#region Auxilliary

		/// <summary>
		/// Private, so instances come only from the Create factories.
		/// </summary>
		private CarContext(IPluginClientToolSet pluginToolSet, PlateDatabaseClientCache clientCache,
			ICarDatabasePresenter databasePresenter)
		{
			PluginToolSet = pluginToolSet;
			ClientCache = clientCache;
			DatabasePresenter = databasePresenter;
		}

		#region Static creation

		public static ICarContext Create(IPluginClientToolSet pluginToolSet, Guid channelIdOrEmpty, Guid analystPluginId)
		{
			return Create(new CarDatabaseRemoteProvider(pluginToolSet, analystPluginId, channelIdOrEmpty), pluginToolSet, analystPluginId);
		}

		public static ICarContext Create(PlateDatabaseDescription plateDatabaseDescription, IPluginClientToolSet pluginToolSet, Guid analystPluginId)
		{
			return Create(new CarDatabaseRemoteProvider(plateDatabaseDescription, pluginToolSet), pluginToolSet, analystPluginId);
		}

		private static ICarContext Create(CarDatabaseRemoteProvider remoteProvider, IPluginClientToolSet pluginToolSet, 
			Guid pluginId)
		{
			// The cache is fetched first because the presenter is obtained over it.
			var clientCache = GetPlateDatabaseCache(remoteProvider);
			var databasePresenter = CarDatabasePresenter.GetService(pluginToolSet, clientCache, pluginId);
			return new CarContext(pluginToolSet, clientCache, databasePresenter);
		}

		private static PlateDatabaseClientCache GetPlateDatabaseCache(ICarDatabaseRemoteProvider remoteProvider)
		{
			// The singleton manager decides whether a cache is new or reused for this provider.
			return PlateDatabaseClientCacheManager.Instance.GetDatabaseClientCache(remoteProvider);
		}

		#endregion

		#endregion

		#region Implementation of ICarContext

		public IPluginClientToolSet PluginToolSet { get; }
		public PlateDatabaseClientCache ClientCache { get; }
		public ICarDatabasePresenter DatabasePresenter { get; }

		#endregion
	}
}
