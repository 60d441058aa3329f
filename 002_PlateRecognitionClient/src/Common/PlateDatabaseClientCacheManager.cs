/*
 * Process-wide registry, created lazily on first use of Instance, that hands out one
 * PlateDatabaseClientCache per database description. Every access to the dictionary happens under
 * one lock. Descriptions compare equal on plugin, host and database name, so providers for
 * different channels of the same database share one cache.
 */
using System;
using System.Collections.Generic;
using Gardalor;
using PlateRecognition.Common;

namespace PlateRecognition.Client.Common
{
    internal class PlateDatabaseClientCacheManager
    {
        public static PlateDatabaseClientCacheManager Instance => LazyInstance.Value;
        private readonly object _locker = new object();
        private readonly Dictionary<PlateDatabaseDescription, PlateDatabaseClientCache> _caches = new Dictionary<PlateDatabaseDescription, PlateDatabaseClientCache>();

        static readonly System.Lazy<PlateDatabaseClientCacheManager> LazyInstance =
            new System.Lazy<PlateDatabaseClientCacheManager>(
                () => new PlateDatabaseClientCacheManager()
            );

        public PlateDatabaseClientCache GetDatabaseClientCache(ICarDatabaseRemoteProvider databaseRemoteProvider)
        {
            lock (_locker)
            {
                // On a miss, a new cache is created, its background initialization is started with
                // this provider, and the cache is stored.
                if (_caches.ContainsKey(databaseRemoteProvider.PlateDatabaseDescription))
                {
                    return _caches[databaseRemoteProvider.PlateDatabaseDescription];
                }
                var cache = new PlateDatabaseClientCache(databaseRemoteProvider.PlateDatabaseDescription);
                cache.StartInitializing(databaseRemoteProvider);
                _caches.Add(databaseRemoteProvider.PlateDatabaseDescription, cache);
                return _caches[databaseRemoteProvider.PlateDatabaseDescription];
            }
        }

        public void InitializeAllCachesByPlugin(IPluginClientToolSet pluginClientToolSet, Guid pluginId)
        {
            lock (_locker)
            {
                // Creates a cache for each of the plugin's descriptions not yet registered and
                // starts initializing it. Initialization runs on the thread pool, so the lock is
                // held only while it is scheduled.
                var faceDatabaseProvider = new PlateDatabaseDescriptionProvider(pluginClientToolSet, pluginId);
                var descs = faceDatabaseProvider.GetAllDescriptions();
                foreach (var databaseDescription in descs)
                {
                    if (!_caches.ContainsKey(databaseDescription))
                    {
                        var databaseCache = new PlateDatabaseClientCache(databaseDescription);
                        _caches.Add(databaseDescription, databaseCache);
                        var databaseRemoteProvider = new CarDatabaseRemoteProvider(databaseDescription, pluginClientToolSet);
                        System.Threading.Tasks.Task.Run(async () =>
                        {
                            try
                            {
                                await databaseCache.InitializeAsync(databaseRemoteProvider);
                            }
                            catch (Exception ex)
                            {
                                PlateRecognitionCommon.Logger.LogException(ex, "Failed to initialize database cache {C2839E08-93B5-4705-BBAE-B0AE94E5BCFE}");
                            }
                        });
                    }
                }
            }
        }

        /// <summary>
        /// Returns the registered cache or null; it never creates one.
        /// </summary>
        public PlateDatabaseClientCache FindFaceDatabaseClientCache(PlateDatabaseDescription faceDatabaseDescription)
        {
            lock (_locker)
            {
                return _caches.ContainsKey(faceDatabaseDescription) ? _caches[faceDatabaseDescription] : null;
            }
        }
    }
}
