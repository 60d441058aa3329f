using System.Collections.Generic;
using Gardalor.CameraAnalytics.Settings;
using Gardalor.RealTimeFrameProviding;
using Gardalor.Tour;

/// <summary>
/// The features of one camera (or of several cameras edited together) the connection tab switches:
/// secure connection, sound both ways, PTZ and its tours, I/O, panorama, washer. A null flag means
/// the cameras differ.
/// </summary>
internal interface CameraFeaturesSettings
{
    int SoundVolume { get; set; }

    PanoramicMode PanoramicMode { get; set; }

    WasherParameters WasherParameters { get; set; }

    List<PtzTour> PtzTours { get; set; }

    bool? IsSecureConnectionEnabled { get; set; }

    bool? IsSoundActive { get; set; }

    bool? IsTransmitSoundActive { get; set; }

    bool? IsPtzActive { get; set; }

    bool? IsIoProcessingActive { get; set; }

    CameraBuiltInAnalystSettingsHolder CameraBuiltInAnalystSettingsHolder { get; set; }

    int GetCountOfChannelsWithTransmitSoundActive();

    int GetCountOfChannelsWithPtzActive();

    int GetCountOfChannelsWithIoActive();

    int GetCountOfChannelsWithSecureConnectionEnabled();

    int GetAllChannelsCount();

    int GetCountOfChannelsWithSoundActive();
}
