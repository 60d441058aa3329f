/*
 * Holds one FaceDatabaseClientCache per face database description for the whole process, reached
 * through a lazily built single instance. Both creating methods add the new cache to the map under
 * a lock. They then start its InitializeAsync on another task without waiting, so a cache can be
 * handed out while still empty, and initialization failures are only logged. Descriptions are
 * matched by the description type's own equality.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Gardalor;

namespace FaceRecognition.Client.Common
{
    internal class FaceDatabaseClientCacheManager
    {
        /// <summary>
        /// Lazy&lt;T&gt; in its default mode builds the instance only once, even when first read
        /// from several threads.
        /// </summary>
        private static readonly Lazy<FaceDatabaseClientCacheManager> LazyInstance =
            new Lazy<FaceDatabaseClientCacheManager>(() => new FaceDatabaseClientCacheManager());

        private readonly Dictionary<FaceDatabaseDescription, FaceDatabaseClientCache> _caches;

        /// <summary>
        /// Guards _caches; cache initialization runs outside this lock.
        /// </summary>
        private readonly object _locker = new object();

        private FaceDatabaseClientCacheManager()
        {
            _caches = new Dictionary<FaceDatabaseDescription, FaceDatabaseClientCache>();
        }

        public static FaceDatabaseClientCacheManager Instance => LazyInstance.Value;

        public FaceDatabaseClientCache GetFaceDatabaseClientCache(IFaceDatabaseRemoteProvider databaseRemoteProvider)
        {
            lock (_locker)
            {
                if (_caches.ContainsKey(databaseRemoteProvider.FaceDatabaseDescription))
                {
                    return _caches[databaseRemoteProvider.FaceDatabaseDescription];
                }

                var databaseCache =
                    new FaceDatabaseClientCache(databaseRemoteProvider.FaceDatabaseDescription);
                _caches.Add(databaseRemoteProvider.FaceDatabaseDescription, databaseCache);
                // The async lambda becomes an async void action, so the task completes at its
                // first await and errors are handled only by the try block inside it.
                var task = new Task(async () =>
                {
                    try
                    {
                        await databaseCache.InitializeAsync(databaseRemoteProvider);
                    }
                    catch (Exception ex)
                    {
                        LogManager.LogException(ex, "Failed to initialize client cache");
                    }
                });
                task.Start();
                // This is the same object as databaseCache, which was added just above.
                return _caches[databaseRemoteProvider.FaceDatabaseDescription];
            }
        }

        /// <summary>
        /// Each new description gets its own remote provider built from the plugin tool set.
        /// Descriptions already cached, whether by an earlier call or by
        /// GetFaceDatabaseClientCache, are skipped and keep their existing provider.
        /// </summary>
        public void InitializeAllCachesByPlugin(IPluginClientToolSet pluginClientToolSet, Guid pluginId)
        {
            lock (_locker)
            {
                var databaseDescriptionProvider =
                    new FaceDatabaseDescriptionProvider(pluginClientToolSet);
                var databaseDescriptions = databaseDescriptionProvider.GetAllDescriptions(pluginId);

                foreach (var faceDatabaseDescription in databaseDescriptions)
                {
                    if (_caches.ContainsKey(faceDatabaseDescription))
                    {
                        continue;
                    }

                    var databaseCache =
                        new FaceDatabaseClientCache(faceDatabaseDescription);
                    _caches.Add(faceDatabaseDescription, databaseCache);

                    var databaseRemoteProvider =
                        new FaceDatabaseRemoteProvider(faceDatabaseDescription, pluginClientToolSet);
                    Task.Run(async () =>
                    {
                        try
                        {
                            await databaseCache.InitializeAsync(databaseRemoteProvider);
                        }
                        catch (Exception ex)
                        {
                            LogManager.LogException(ex, "Failed to initialize client cache");
                        }
                    });
                }
            }
        }

        public FaceDatabaseClientCache FindFaceDatabaseClientCache(
            FaceDatabaseDescription faceDatabaseDescription)
        {
            lock (_locker)
            {
                // Returns null for an unknown description and never creates a cache.
                return _caches.ContainsKey(faceDatabaseDescription) ? _caches[faceDatabaseDescription] : null;
            }
        }
    }
}
