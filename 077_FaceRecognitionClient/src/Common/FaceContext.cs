using System;
using FaceRecognition.Client.FaceDatabase;
using Gardalor;

namespace FaceRecognition.Client.Common
{
    /// <summary>
    /// What the face screens share for one face database: the analyst, the client's tool set, the
    /// database's client cache (one per database, see FaceDatabaseClientCacheManager) and its window
    /// presenter (one per database).
    /// </summary>
    internal class FaceContext : IFaceContext
    {
        private UserDatabaseSettings _userDatabaseSettings = new UserDatabaseSettings();

        private FaceContext(Guid analystId, IPluginClientToolSet pluginToolSet, FaceDatabaseClientCache databaseCache)
        {
            AnalystId = analystId;
            PluginToolSet = pluginToolSet;
            DatabaseCache = databaseCache;
            DatabasePresenter = FaceDatabasePresenter.GetService(pluginToolSet, analystId, databaseCache);
        }

        public Guid AnalystId { get; }

        public IPluginClientToolSet PluginToolSet { get; }

        public FaceDatabaseClientCache DatabaseCache { get; }

        public IFaceDatabasePresenter DatabasePresenter { get; }

        /// <summary>The database of the analyst on the channel (an empty id: its first channel).</summary>
        public static IFaceContext Create(Guid analystId, IPluginClientToolSet pluginToolSet, Guid channelIdOrEmpty)
        {
            return Create(new FaceDatabaseRemoteProvider(analystId, pluginToolSet, channelIdOrEmpty), analystId, pluginToolSet);
        }

        public static IFaceContext Create(FaceDatabaseDescription databaseDescription, IPluginClientToolSet pluginToolSet)
        {
            return Create(new FaceDatabaseRemoteProvider(databaseDescription, pluginToolSet), databaseDescription.PluginId, pluginToolSet);
        }

        private static IFaceContext Create(IFaceDatabaseRemoteProvider remoteProvider, Guid analystId, IPluginClientToolSet pluginToolSet)
        {
            var cache = FaceDatabaseClientCacheManager.Instance.GetFaceDatabaseClientCache(remoteProvider);
            return new FaceContext(analystId, pluginToolSet, cache);
        }

        /// <summary>
        /// Temperature is measured by thermal cameras, whose settings the parts don't hold: no channel
        /// measures it.
        /// </summary>
        public bool IsTemperatureDetectionEnabled()
        {
            return false;
        }

        public double GetAlarmTemperatureDegreesCelsiusOrDefault(Guid channelId)
        {
            return 0;
        }

        public bool IsTemperatureDetectionEnabledOnChannel(Guid channelId)
        {
            return false;
        }

        public UserDatabaseSettings GetUserDatabaseState()
        {
            return _userDatabaseSettings;
        }

        public bool SaveUserDatabaseState(UserDatabaseSettings settings)
        {
            _userDatabaseSettings = settings;
            return true;
        }
    }
}
