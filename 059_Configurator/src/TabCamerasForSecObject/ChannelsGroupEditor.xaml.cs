/*
 * Writes the result of editing a group of channels back onto the original channel objects. First
 * the text-entry values held by the multi-channel section objects are applied, once for the whole
 * group. Then, for each edited channel whose Id matches an original, the section copy methods run
 * in turn: connection, archive, motion detection, server bindings, scheduled tasks, streams, time
 * zone, and finally the disabled flag. Server bindings depend on the current user's rights. The
 * streams step also makes sure the Main and Alternative stream roles are each held by some stream.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Controls;
using Gardalor.Config;
using Gardalor.Schedule;
using Configurator.MainMenu;
using Configurator.TabCameras.CommonConfigLogic;
using Configurator.TabCamerasForSecObject.CommonConfigLogic;
using StreamTypes = Gardalor.StreamTypes;

namespace Configurator.TabCamerasForSecObject
{
    internal static class GroupEditorApplier
    {
        /// <summary>
        /// channelsForModify are the edited channels; originalChannels are matched to them by Id.
        /// Originals with no edited counterpart are left untouched.
        /// </summary>
        public static void ApplyNewSettings(List<SecChannel> originalChannels, List<SecChannel> channelsForModify,
            IAccessRightProvider accessProvider, ObjectSettings objectSettings)
        {
            // This runs before the per-channel loop and only once, however many channels are
            // edited.
            ApplyTextSettings(objectSettings);
            foreach (SecChannel secChannel in channelsForModify)
            {
                // If several originals share an Id, only the first one found is updated.
                SecChannel originalChannel = originalChannels.FirstOrDefault(channel => channel.Id == secChannel.Id);
                // An edited channel with no matching original is skipped silently.
                if (originalChannel == null)
                    continue;
                ApplyConnectionSettings(originalChannel, secChannel);
                ApplyArchiveSettings(originalChannel, secChannel);
                ApplyMotionDetectionSettings(originalChannel, secChannel);
                // Bindings are applied through the group's binding object using only the channel
                // Id. The original channel object is not passed.
                ApplyChannelToServersBindings(secChannel.Id, accessProvider, objectSettings);
                ApplyScheduledTaskSettings(originalChannel, secChannel);
                ApplyStreamSettings(originalChannel, secChannel);
                ApplyTimeZoneSettings(originalChannel, secChannel);

                originalChannel.IsDisabled = secChannel.IsDisabled;
            }
        }

        /// <summary>
        /// Each as-cast turns its call into a no-op when the section object is not the
        /// multi-channel type, for example in single-channel editing.
        /// </summary>
        private static void ApplyTextSettings(ObjectSettings objectSettings)
        {
            (objectSettings.ChannelConnectionSettings as MultiChannelConnectionSettings)?.ApplyTextSettings();
            (objectSettings.ChannelMotionDetectionSettings as MultiChannelMotionDetectionSettings)?.ApplyAnalyzeTemp();
            (objectSettings.ChannelArchiveSettings as MultiChannelArchiveSettings)?.ApplyTextSettings();
        }

        private static void ApplyConnectionSettings(SecChannel originalChannel, SecChannel secChannel)
        {
            originalChannel.IsSecureConnectionEnabled = secChannel.IsSecureConnectionEnabled;
            originalChannel.Login = secChannel.Login;
            originalChannel.Password = secChannel.Password;
            // Only the format of the main and alternative stream settings is copied here. The full
            // stream settings are assigned later, in ApplyStreamSettings.
            originalChannel.MainStreamSettings.StreamFormat = secChannel.MainStreamSettings.StreamFormat;
            originalChannel.AlternativeStreamSettings.StreamFormat = secChannel.AlternativeStreamSettings.StreamFormat;
            originalChannel.IsSoundOn = secChannel.IsSoundOn;
            originalChannel.IsTransmitSoundOn = secChannel.IsTransmitSoundOn;
            originalChannel.IsPTZ = secChannel.IsPTZ;
            originalChannel.IsIOProcessingOn = secChannel.IsIOProcessingOn;
            originalChannel.IsNarrow = secChannel.IsNarrow;
            originalChannel.IsProxyEnabled = secChannel.IsProxyEnabled;
        }

        private static void ApplyArchiveSettings(SecChannel originalChannel, SecChannel secChannel)
        {
            originalChannel.ArchiveEnabled = secChannel.ArchiveEnabled;
            originalChannel.ArchiveMode = secChannel.ArchiveMode;
            originalChannel.ArchiveSheduleWeekIntervals = secChannel.ArchiveSheduleWeekIntervals;
            originalChannel.ArchiveStreamType = secChannel.ArchiveStreamType;
            originalChannel.AllowChangeArchiveStream = secChannel.AllowChangeArchiveStream;
            originalChannel.ArcRecTempEnabled = secChannel.ArcRecTempEnabled;
            originalChannel.ArcRecTemp = secChannel.ArcRecTemp;
            originalChannel.IsSoundRecOn = secChannel.IsSoundRecOn;
            // The thinning settings object is assigned as a whole, not layer by layer.
            originalChannel.ArchiveThinningSettings = secChannel.ArchiveThinningSettings;
            originalChannel.ArchiveMaxDeepnessInDays = secChannel.ArchiveMaxDeepnessInDays;
            originalChannel.ArchiveMinDeepnessInDays = secChannel.ArchiveMinDeepnessInDays;
            originalChannel.IsUseDeviceArchive = secChannel.IsUseDeviceArchive;
            originalChannel.DeviceArchiveSynchronization = secChannel.DeviceArchiveSynchronization;
            originalChannel.SDVideoStabilizationEnabled = secChannel.SDVideoStabilizationEnabled;
            originalChannel.SDVideoCorrectionEnabled = secChannel.SDVideoCorrectionEnabled;
        }

        private static void ApplyMotionDetectionSettings(SecChannel originalChannel, SecChannel secChannel)
        {
            originalChannel.IsMotionDetectorEnabled = secChannel.IsMotionDetectorEnabled;
            originalChannel.IsCamMDEnabled = secChannel.IsCamMDEnabled;
            originalChannel.AnalyzeTemp = secChannel.AnalyzeTemp;
            originalChannel.AnalyseStreamType = secChannel.AnalyseStreamType;
            originalChannel.MotionStartEndEventEnabled = secChannel.MotionStartEndEventEnabled;
            originalChannel.IsUseOprimizedAnalyzeTemp = secChannel.IsUseOprimizedAnalyzeTemp;
            originalChannel.UseOnlyIFrame = secChannel.UseOnlyIFrame;
            originalChannel.IsUseAnalyzeTemp = secChannel.IsUseAnalyzeTemp;
        }

        /// <summary>
        /// Each of the four server kinds is bound only if the current user may modify that kind for
        /// this channel. A binding the user may not change is left as it was.
        /// </summary>
        private static void ApplyChannelToServersBindings(Guid channelId, IAccessRightProvider accessProvider,
            ObjectSettings objectSettings)
        {
            IChannelToServersBinding binding = objectSettings.ChannelToServersBinding;
            if (accessProvider.CanCurrentUserModifyGeneralServer(channelId))
            {
                binding.BindChannelToGeneralServer(channelId);
            }
            if (accessProvider.CanCurrentUserModifyReservedServer(channelId))
            {
                binding.BindChannelToReservingServer(channelId);
            }
            if (accessProvider.CanCurrentUserModifyVideoAnalyticsServer(channelId))
            {
                binding.BindChannelToVideoAnalyticsServer(channelId);
            }
            if (accessProvider.CanCurrentUserModifyReplicationServer(channelId))
            {
                binding.BindChannelToReplicationServer(channelId);
            }
        }

        /// <summary>
        /// The original list is cleared only when the edited list is non-empty, so an empty edited
        /// list keeps the original tasks. After clearing, a task is added only if its Id is not
        /// already present. Example: edited [A, B, A2], where A2 has A's Id, leaves the original
        /// holding [A, B].
        /// </summary>
        private static void ApplyScheduledTaskSettings(SecChannel originalChannel, SecChannel secChannel)
        {
            if (secChannel.SheduledTasksList.Any())
            {
                originalChannel.SheduledTasksList.Clear();
            }
            foreach (ScheduledTask scheduledTask in secChannel.SheduledTasksList)
            {
                if (originalChannel.SheduledTasksList.All(t => t.Id != scheduledTask.Id))
                    originalChannel.SheduledTasksList.Add(scheduledTask);
            }
        }

        private static void ApplyStreamSettings(SecChannel originalChannel, SecChannel secChannel)
        {
            originalChannel.IsUseAlternativeDecoder = secChannel.IsUseAlternativeDecoder;
            originalChannel.IsUseDXVA = secChannel.IsUseDXVA;
            // The whole streams-settings collection is replaced before the role checks below, so
            // those checks inspect the new settings.
            originalChannel.StreamsSettings = secChannel.StreamsSettings;
            originalChannel.IsConstantReceivingStreamsEnabled = secChannel.IsConstantReceivingStreamsEnabled;
            // If no stream carries the Main role, it is given to the Main stream. This indexer
            // needs a Main entry in StreamsSettings.
            if (!originalChannel.StreamsSettings.Values.Any(
                streamSettings => streamSettings.StreamRoles.Contains(CameraStreamRole.Main)))
            {
                originalChannel.StreamsSettings[StreamTypes.Main].StreamRoles.Add(CameraStreamRole.Main);
            }
            // A missing Alternative role also goes to the Main stream. If neither role was
            // present, the Main stream ends up holding both.
            if (!originalChannel.StreamsSettings.Values.Any(
                streamSettings => streamSettings.StreamRoles.Contains(CameraStreamRole.Alternative)))
            {
                originalChannel.StreamsSettings[StreamTypes.Main].StreamRoles.Add(CameraStreamRole.Alternative);
            }
        }

        private static void ApplyTimeZoneSettings(SecChannel originalChannel, SecChannel secChannel)
        {
            // The flag and the zone Id are copied together, so the original never keeps a custom
            // zone Id that does not match the copied flag.
            originalChannel.UseCustomTimeZone = secChannel.UseCustomTimeZone;
            originalChannel.CustomTimeZoneId = secChannel.CustomTimeZoneId;
        }
    }

    public partial class ChannelsGroupEditor : UserControl
    {
        /// <summary>
        /// InitializeComponent loads the control's XAML-defined content.
        /// </summary>
        public ChannelsGroupEditor()
        {
            InitializeComponent();
        }
    }
}
