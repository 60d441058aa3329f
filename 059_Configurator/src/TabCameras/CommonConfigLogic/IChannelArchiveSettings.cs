using Gardalor;
using Gardalor.Config;
using Gardalor.Persistence;
using Gardalor.Schedule;

using Configurator.Common;

using System;
using System.Collections.Generic;

namespace Configurator.TabCameras.CommonConfigLogic
{
    /// <summary>
    /// Archive settings for one or several channels; a null value in a nullable property means the
    /// edited channels differ.
    /// </summary>
    internal interface IChannelArchiveSettings
    {
        /// <summary>
        /// Corresponds to general channel settings  
        /// </summary>
        IChannelGeneralSettings ChannelGeneralSettings { get; }

        /// <summary>
        /// ALS generic device archive settings
        /// </summary>
        IChannelDeviceArchiveSettings DeviceArchiveSettings { get; }

        /// <summary>
        /// Thinning settings
        /// </summary>
        IChannelArchiveThinningSettings ThinningSettings { get; }

        /// <summary>
        /// Corresponds <see cref="ChannelArchiveInfoType.RecIsPresent "/><br/>
        /// See remarks to <see cref="ChannelsGeneralPropsDialogVm.IsArchiveActiveChecked"/> property for get information about what means reference equals true value.<br/>
        /// </summary>
        bool? IsArchiveActive { get; set; }

        /// <summary>
        /// Corresponds <see cref="ChannelArchiveInfoType.ArcMode"/>
        /// </summary>
        ChannelArchiveModes ArchiveMode { get; set; }

        /// <summary>
        /// Corresponds <see cref="ChannelArchiveInfoType.ArcRecTemp"/> and <see cref="ChannelArchiveInfoType.ArcRecTempIsActive"/>
        /// </summary>
        bool? IsArcRecTempActive { get; set; }

        /// <summary>
        /// Archive recording rate, used only when IsArcRecTempActive is true; null when the
        /// channels differ.
        /// </summary>
        int? ArcRecTemp { get; set; }

        /// <summary>
        /// Store with intervals of weekly schedule for archive recording.
        /// </summary>
        WeekIntervals ArchiveSheduleWeekIntervals { get; set; }

        /// <summary>
        /// Corresponds <see cref="ChannelArchiveInfoType.ArcRecTimesOnMinute"/>  
        /// </summary>
        List<double> ArchivePlaybackSpeeds { get; set; }

        /// <summary>
        /// Sound recording availability 
        /// </summary>
        /// <remarks>
        /// Taken from camera brand support info <see cref="Gardalor.VideoDevice.CamerasInfo.BrandSupportInfo.HasRecAudio"/> and , in future, from data sources of the type of <see cref="Gardalor.Config.RecAudio"/>. 
        /// </remarks>
        bool IsSoundRecEnabled { get; }
        
        /// <summary>
        /// Corresponds <see cref="ChannelArchiveInfoType.SoundRecIsActive"/>
        /// </summary>        
        bool? IsSoundRecActive { get; set; }

        /// <summary>
        /// see <see cref="ArcMotionDetectorRecActiveParams.PreMotionDetectorRecTime"/> and <see cref="ArcMotionDetectorRecActiveParams.SetPreMotionDetectorRecTime(int)"/>
        /// </summary>
        int ArcPreMotionDetectorRecTime { get; set; }
        /// <summary>
        /// see <see cref="ArcMotionDetectorRecActiveParams.PostMotionDetectorRecTime"/> and <see cref="ArcMotionDetectorRecActiveParams.SetPostMotionDetectorRecTime(int)"/>
        /// </summary>
        int ArcPostMotionDetectorRecTime { get; set; }

        /// <summary>
        /// Allows the archive to use a stream other than the default; null when the channels
        /// differ.
        /// </summary>
        bool? IsAllowingChangeArchiveStreamActive { get; set; }

        /// <summary>
        /// An MJPEG archive stream limits the options offered for the archive.
        /// </summary>
        bool IsArchivingStreamMjpeg();

        /// <summary>
        /// Gets the channels count with enabled option allow change stream for archive (<see cref="AllowingChangeArchiveStreamActive"/>).
        /// </summary>
        /// <returns>Channels count.</returns>
        int GetCountOfChannelsWithAllowChangeArchiveStream();

        /// <summary>Gets the channels count with <see cref="ArchiveRecTempIsActive"/> property enabled.</summary>        
        /// <returns>Channels count.</returns>
        int GetCountOfChannelsWithArchiveRecTempIsActive();

        /// <summary>Gets the channels count with <see cref="ArchiveIsActive"/> property enabled.</summary>        
        /// <returns>Channels count.</returns>
        int GetCountOfChannelsWithArchiveIsActive();

        /// <summary>Gets the channels count with selected stream for archive are equals transmitted type.</summary>        
        /// <param name="selectedStreamType">Type of the selected stream.</param>
        /// <returns>Channels count.</returns>
        int GetCountOfChannelsWithSelectedStreamForArchive(StreamTypes selectedStreamType);

        /// <summary>Gets the channels count with SoundRecIsActive property enabled.</summary>        
        /// <returns>Channels count.</returns>
        int GetCountOfChannelsWithSoundRecIsActive();

        /// <summary>Gets the channels count which archiving by schedule is enabled(<see cref="ChannelArchiveModes.BySchedule"/>).</summary>
        /// <returns>Channels count.</returns>        
        int GetCountOfChannelsWithArchiveTypeBySchedule();

        /// <summary>Gets the channels count with RecordSpeedIsActive property enabled.</summary>        
        /// <returns>Channels count.</returns>
        int GetCountOfChannelsWithRecordSpeedIsActive();
    }

    /// <summary>
    /// Archive thinning in two layers with minimum and maximum depth in days.
    /// </summary>
    internal interface IChannelArchiveThinningSettings
    {
        /// <summary>
        /// Each layer's flag is null when the edited channels disagree on it.
        /// </summary>
        bool? IsLayer1Active { get; set; }
        bool? IsLayer2Active { get; set; }

        /// <summary>
        /// Depth in days as a double, so fractions of a day are allowed; null when the channels
        /// differ.
        /// </summary>
        double? ArchiveMinDeepnessInDays { get; set; }
        double? ArchiveMaxDeepnessInDays { get; set; }

        /// <summary>
        /// Per-layer settings, used only while that layer is active.
        /// </summary>
        IArchiveLayerThinningSettings Layer1Settings { get; }
        IArchiveLayerThinningSettings Layer2Settings { get; }

        /// <summary>
        /// Each Apply method writes one edited value back to the channel configuration, so values
        /// can be committed one by one.
        /// </summary>
        void ApplyTextSettings();
        void ApplyArchiveMinDeepnessInDaysSettings();
        void ApplyArchiveMaxDeepnessInDaysSettings();
        void ApplyLayer1EnabledSettings();
        void ApplyLayer2EnabledSettings();

        /// <summary>Gets the channels count with enabled option archive thinning by frames per hour layer(<see cref="IsLayer1ActiveChecked"/>).</summary>
        /// <returns>Channels count.</returns>
        int GetCountOfChannelsWithArchiveThinningIsActive();

        /// <summary>
        /// Thinning options depend on whether the archive stream is MJPEG.
        /// </summary>
        bool IsArchivingStreamMjpeg();
    }

    /// <summary>
    /// Corresponds some common parts to device archive settings and channel archive settings.
    /// </summary>
    internal interface IChannelBasicSettings
    {
        /// <summary>
        /// Settings shared by device archive and channel archive code.
        /// </summary>
        bool IsSpecialRecorderLicenseActive { get; set; }
        bool? IsDoorphone { get; set; }
        /// <summary>
        /// Returns null when the channels disagree on the state of this stream.
        /// </summary>
        bool? IsStreamActive(StreamTypes streamType);

        /// <summary>
        /// Passing null leaves the mixed state as it is.
        /// </summary>
        void SetIsStreamActive(StreamTypes streamType, bool? isStreamActive);

        bool? IsMotionDetectorActive { get; set; }
    }

    /// <summary>
    /// Archive settings stored on the device itself.
    /// </summary>
    internal interface IChannelDeviceArchiveSettings
    {
        /// <summary>
        /// Where the device keeps its own archive.
        /// </summary>
        DeviceStorageType DeviceStorageType { get; set; }
        bool? IsDeviceArchiveActive { get; set; }
        bool? IsDeviceArchiveSyncActive { get; set; }
        bool? SdVideoCorrectionIsActive { get; set; }
        bool? SdVideoStabilizationIsActive { get; set; }

        /// <summary>Gets the channels count with enabled option device archive (<see cref="IsDeviceArchiveActiveChecked"/>).</summary>
        int GetCountOfChannelsWithDeviceArchiveIsActive();

        /// <summary>Gets the channels count with enabled archive stabilization (<see cref="IsDeviceArchiveStabilizationActiveChecked"/>).</summary>
        int GetCountOfChannelsWithArchiveStabilizationIsActive();

        /// <summary>Gets the channels count with enabled archive correction (<see cref="IsDeviceArchiveCorrectionActiveChecked"/>).</summary>
        int GetCountOfChannelsWithArchiveCorrectionIsActive();

        /// <summary>Gets the channels count with enabled archive sync (<see cref="IsDeviceArchiveSyncActiveChecked"/>).</summary>
        int GetCountOfChannelsWithArchiveSyncIsActive();
    }

    /// <summary>
    /// Corresponds to some camera properties - MotionDetectorSettings, PlayDelay, RecAudio and BackupArchiveLength
    /// </summary>
    internal interface IChannelMotionDetectionSettings
    {
        /// <summary>
        /// Shared general settings, the same object that the other settings interfaces expose.
        /// </summary>
        IChannelGeneralSettings ChannelGeneralSettings { get; }

        /// <summary>
        /// Enables the camera's own motion detector instead of analysis on the server.
        /// </summary>
        bool? IsDeviceMotionDetectorActive { get; set; }

        /// <summary>
        /// Indicates whether a motion detector can only work with I-frames
        /// </summary> 
        bool? IsUsingOnlyIFrameActive { get; set; }

        /// <summary>
        /// Null when the edited channels differ.
        /// </summary>
        bool? IsUsingOptimizedAnalyzeTempActive { get; set; }

        /// <summary>
        /// See <see cref="IsUsingOnlyIFrameActiveChecked"/> for more info about generaing from this property. 
        /// </summary>
        bool IsUsingOnlyIFrameEnabled();

        /// <summary>
        /// Analysis area frequency config
        /// </summary>
        int? AnalyzeTemp { get; set; }

        /// <summary>
        /// Corresponds <see cref="IsAnalyzeTempActive"/> and <see cref="MotionDetectorSettingsParams.GENERATE_MOTION_START_END_ENABLED_KEY"/> in motion detector settings paramaters.
        /// </summary>
        bool? IsAnalyzeTempActive { get; set; }

        /// <summary>
        /// If alarm generating strategy is defined in remote server that cannot updated, this property will be undefined for client (false/null).
        /// </summary>        
        bool? IsGeneratingMotionStartEndEventsActive { get; set; }

        ///<summary>Minimal height of zones area in percent.</summary>
        float MinObjHeight { get;  }

        /// <summary>Minimal width of zones area in percent.</summary>
        float MinObjWidth { get; }

        /// <summary>Gets access to settings zones enumeration.</summary>
        IEnumerable<MDZoneDef> Zones { get; }
        /// <summary>
        /// Zones are changed only through these methods; Zones is a read-only view.
        /// </summary>
        void AddZone(MDZoneDef zone);
        void RemoveZone(MDZoneDef zone);
        void ClearZones();

        /// <summary>
        /// Selects how motion detection is configured; zones and rates depend on this mode.
        /// </summary>
        MdConfigModes MdConfigMode { get; set; }

        /// <summary>
        /// Checks whether a stream for motion detection can be changed. In other words, has the stream only allowed an active state. For example, when MJPEG detection is used, we have to use MJPEG stream for detection.
        /// </summary>
        bool CanChangeAnalyseStreamTypeToAlternative();

        /// <summary>Gets the channels count with <see cref="IsUsingOptimizedAnalyzeTempActive"/> property enabled.</summary>
        /// <returns>Channels count.</returns>
        int GetCountOfChannelsWithUsingOptimizedAnalyzeTemp();

        /// <summary>Gets the channels count with <see cref="IsDeviceMotionDetectorActive"/> property enabled.</summary>
        /// <returns>Channels count.</returns>
        int GetCountOfChannelsWithDeviceMotionDetectorActive();

        /// <summary>Gets the channels count with <see cref="IsAnalyzeTempActiveChecked"/> property enabled.</summary>
        /// <returns>Channels count.</returns>
        int GetCountOfChannelsWithUsingAnalyzeTempIsActive();

        /// <summary>Gets the channels count with <see cref="IsGeneratingMotionStartEndEventsActive"/> property enabled.</summary>
        /// <returns>Channels count.</returns>
        int GetCountOfChannelsWithGeneratingMotionStartEndEventsIsActive();

        /// <summary>Gets the channels count with selected stream for analyse are equals transmitted type.</summary>        
        /// <param name="streamType">Type of the stream.</param>
        /// <returns>Channels count.</returns>
        int GetCountOfChannelsWithSelectedStreamForAnalyse(StreamTypes streamType);

        /// <summary>Gets the channels count with <see cref="AnalyzeTemp"/> property enabled.</summary>        
        /// <returns>Channels count.</returns>
        int GetCountOfChannelsWithAnalyseTempIsActive();

        /// <summary>Gets the channels count with <see cref="IsDeviceMotionDetectorActive"/> property enabled.</summary>        
        /// <returns>Channels count.</returns>
        int GetCountOfChannelsWithMotionDetectorIsActive();

        /// <summary>Gets the channels count with IsUsingOnlyIFrameActive property enabled.</summary>        
        /// <returns>Channels count.</returns>
        int GetCountOfChannelsWithUsingOnlyIFrameIsActive();
    }

    /// <summary>
    /// Provide access to channel scheduled tasks.
    /// </summary>
    internal interface IChannelScheduledTaskSettings
    {
        /// <summary>
        /// The id of the channel whose tasks are shown.
        /// </summary>
        Guid SecChannelId { get;  }
        /// <summary>
        /// When several channels are edited together this is greater than one.
        /// </summary>
        int ChannelsCount { get; }

        /// <summary>
        /// Replace takes the old instance, so that instance has to come from this collection.
        /// </summary>
        IEnumerable<ScheduledTask> ScheduledTasks { get; }
        void AddScheduleTask(ScheduledTask scheduledTask);
        void ReplaceScheduleTask(ScheduledTask oldScheduledTask, ScheduledTask newScheduledTask);
        void RemoveScheduleTask(ScheduledTask scheduledTask);
        
    }

    /// <summary>
    /// Groups every settings area of a channel; each area is a separate object with its own
    /// lifetime.
    /// </summary>
    internal interface IChannelSettings
    {
        ICameraStreamsSettingsEditor CameraStreamsSettingsEditor { get; }
        IChannelGeneralSettings        ChannelGeneralSettings            { get; }
        IChannelArchiveSettings        ChannelArchiveSettings            { get; }
        IChannelMotionDetectionSettings        ChannelMotionDetectionSettings    { get; }
        IChannelAnalyticsSettings      ChannelAnalyticsSettings          { get; }
        IChannelConnectionSettings     ChannelConnectionSettings         { get; }
        IChannelToServersBinding       ChannelToServersBinding           { get; }
        TabAutomation.ExternalSystems.IChannelEventProcessorsSettings ChannelEventProcessorsSettings { get; }
        IChannelTimeZoneSettings ChannelTimeZoneSettings { get; }

        /// <summary>
        /// Display name of the channel.
        /// </summary>
        string Name { get; }

        /// <summary>
        /// Null when the edited channels differ.
        /// </summary>
        bool? IsDisabled { get; set; }
    }

    /// <summary>
    /// Manages customizing time zone that will send to device during authentication process.
    /// </summary>
    internal interface IChannelTimeZoneSettings
    {
        /// <summary>
        /// Used only when UseCustomTimeZone is true.
        /// </summary>
        string CustomTimeZoneId { get; set; }

        /// <summary>
        /// Null when the edited channels differ.
        /// </summary>
        bool? UseCustomTimeZone { get; set; }

        /// <summary>
        /// Counts the channels that a time zone change affects.
        /// </summary>
        int GetAffectedChannelsCount();
    }

    /// <summary>
    /// Server roles a channel can be bound to; a null id means no server of that role.
    /// </summary>
    internal interface IChannelToServersBinding
    {
        /// <summary>
        /// Null when the channel has no general server bound.
        /// </summary>
        Guid? GeneralServerId         { get; set; }
        Guid? ReservingServerId       { get; set; }
        Guid? VideoAnalyticsServerId  { get; set; }
        Guid? ReplicationServerId { get; set; }

        /// <summary>
        /// The operating system of the bound server, kept for platform-dependent options.
        /// </summary>
        Gardalor.PlatformDependent.PlatformInfo.PlatformOperatingSystem GeneralServerOperatingSystem { get; set; }
        Gardalor.PlatformDependent.PlatformInfo.PlatformOperatingSystem VideoAnalyticsServerOperatingSystem { get; set; }

        /// <summary>
        /// Bind and Detach take the channel id; the target server comes from the matching id
        /// property.
        /// </summary>
        void BindChannelToGeneralServer       (Guid channelId);
        void BindChannelToReservingServer     (Guid channelId);
        void BindChannelToVideoAnalyticsServer(Guid channelId);
        void BindChannelToReplicationServer(Guid channelId);
                                              
        /// <summary>
        /// There is no detach for the video analytics role.
        /// </summary>
        void DetachChannelFromGeneralServer   (Guid channelId);
        void DetachChannelFromReservingServer (Guid channelId);
        void DetachChannelFromReplicationServer(Guid channelId);

        /// <summary>
        /// Each count covers the channels that have a server bound in that role.
        /// </summary>
        int GetCountOfChannelsWithEnabledServer();

        int GetCountOfChannelsWithEnabledReservedServer();

        int GetCountOfChannelsWithEnabledVideoAnalyticsServer();

        int GetCountOfChannelsWithEnabledReplicationServer();
    }
}
