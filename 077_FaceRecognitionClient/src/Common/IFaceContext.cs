/*
 * Declares what face-recognition client code reads from its host: the analyst id, the plugin tool
 * set, a database cache and presenter, temperature detection settings for each channel, and
 * loading and saving of user database settings.
 */
namespace FaceRecognition.Client.Common
{
    using System;

    using Gardalor;

    using FaceRecognition.Client.FaceDatabase;

    interface IFaceContext
    {
        Guid AnalystId { get; }

        IPluginClientToolSet PluginToolSet { get; }

        // Кеш
        FaceDatabaseClientCache DatabaseCache { get; }
        
        // Операции с лицами, участвующими в распознавании
        IFaceDatabasePresenter DatabasePresenter { get; }

        bool IsTemperatureDetectionEnabled();

        double GetAlarmTemperatureDegreesCelsiusOrDefault(Guid channelId);

        bool IsTemperatureDetectionEnabledOnChannel(Guid channelId);

        UserDatabaseSettings GetUserDatabaseState();

        bool SaveUserDatabaseState(UserDatabaseSettings settings);
    }
}
