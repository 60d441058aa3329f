/*
 * Asks the user to confirm before channel settings are applied on a server that has some of the
 * channel's analytics or plugins disabled. Each channel is looked up in the channels config
 * reader, and the server through its resolver. A feature id is collected when the channel uses it
 * and the platform checker reports it disabled on that server. If any ids are found, an OK/Cancel
 * dialog lists them and its answer is returned; with none, or on any error, true is returned so
 * the caller goes ahead.
 */
using System;
using System.Collections.Generic;
using Gardalor.Config;
using Configurator.TabCameras;
using GUISDK.GuiEngine;
using Gardalor;
using System.Linq;

namespace Configurator.Common
{
    internal class PlatformDisabledFeaturesDialogPresenter : IPlatformDisabledFeaturesDialogPresenter
    {
        /// <summary>
        /// Fixed feature ids for the three built-in detectors, which are switched on by channel
        /// flags rather than listed among the channel's attached analytics.
        /// </summary>
        private static readonly Guid _interactiveSearchId = Guid.Parse("11EA4B56-559B-4AB7-B8A7-80EB116BF56D");
        private static readonly Guid _faceDetectionId = Guid.Parse("57EA4B56-559B-4AB7-B8A7-80EB116BF56D");
        private static readonly Guid _loudSoundId = Guid.Parse("07EA4B56-559B-4AB7-B8A7-80EB116BF56D");

        private readonly IChannelsConfigReader _channelsConfigReader;
        private readonly IWindowPresenter _windowPresenter;

        public PlatformDisabledFeaturesDialogPresenter(IChannelsConfigReader channelsConfigReader, IWindowPresenter windowPresenter)
        {
            if (channelsConfigReader == null)
                throw new ArgumentNullException("channelsConfigReader");

            if (windowPresenter == null)
                throw new ArgumentNullException("windowPresenter");

            _channelsConfigReader = channelsConfigReader;
            _windowPresenter = windowPresenter;
        }

        public bool ShowFeaturesDisablingConfirmDialog(List<SecChannel> secChannels, Guid serverId)
        {
            try
            {
                var unsupportedFeaturesIds = new List<Guid>();

                foreach (var channel in secChannels)
                {
                    var channelUnsupportedFeaturesIds = GetUnsupportedFeaturesIds(channel.Id, serverId);
                    unsupportedFeaturesIds.AddRange(channelUnsupportedFeaturesIds);
                }

                // Several channels can report the same feature, so duplicates are removed before
                // the dialog lists them.
                unsupportedFeaturesIds = unsupportedFeaturesIds.Distinct().ToList();

                if (!unsupportedFeaturesIds.Any())
                    return true;

                // true marks the dialog as showing group settings; the single-channel overload
                // passes false.
                return ShowPlatformDisabledFeaturesConfirmDialog(unsupportedFeaturesIds, true);
            }
            catch (Exception ex)
            {
                // A failure is logged and treated as confirmation, so an error here does not stop
                // the caller.
                ex.SaveInLog("Error occurred while show disabled features dialog (EB4BC398-5CF6-446E-9E8E-9D9CBB2025AD)");

                return true;
            }
        }

        public bool ShowFeaturesDisablingConfirmDialog(Guid channelId, Guid serverId)
        {
            try
            {
                var unsupportedFeaturesIds = GetUnsupportedFeaturesIds(channelId, serverId);

                if (!unsupportedFeaturesIds.Any())
                    return true;

                return ShowPlatformDisabledFeaturesConfirmDialog(unsupportedFeaturesIds, false);
            }
            catch (Exception ex)
            {
                ex.SaveInLog("Error occurred while show disabled features dialog (335E315C-AA70-40AF-A073-E070EA9CAF69)");

                return true;
            }
        }

        private IEnumerable<Guid> GetUnsupportedFeaturesIds(Guid channelId, Guid serverId)
        {
            // The channel comes from the reader's current channel list, not from the SecChannel
            // objects the caller holds.
            var secChannel = _channelsConfigReader.SecChannels.FirstOrDefault(x => x.Id == channelId);

            // An unknown channel or server yields no ids, which the callers treat as nothing to
            // confirm.
            if (secChannel == null)
                return Enumerable.Empty<Guid>();

            var secServer = _channelsConfigReader.ServerForChannelResolver.FindServer(serverId);

            if (secServer == null)
                return Enumerable.Empty<Guid>();

            return GetUnsupportedFeaturesIds(secChannel, secServer);
        }

        private bool ShowPlatformDisabledFeaturesConfirmDialog(IEnumerable<Guid> pluginsIds, bool isGroupSettings)
        {
            var vm = new PlatformDisabledFeaturesVm(pluginsIds, isGroupSettings);

            // Stays false unless the OK event fires before ShowOkCancel returns.
            bool isDisablingFeaturesConfirmed = false;

            vm.SuccesfullyOk += () => isDisablingFeaturesConfirmed = true;
            vm.SuccesfullyCancel += () => isDisablingFeaturesConfirmed = false;

            var windowPresenterOptions = new WindowPresenterOptions(false, WindowBottomButtons.OkCancel, WindowPresenterColorScheme.WhiteBackground, true);

            _windowPresenter.ShowOkCancel(vm, windowPresenterOptions);

            return isDisablingFeaturesConfirmed;
        }

        /// <summary>
        /// Builds the list in this order: the three detector flags first, then attached analytics,
        /// then event processors.
        /// </summary>
        private IEnumerable<Guid> GetUnsupportedFeaturesIds(SecChannel secChannel, SecServer secServer)
        {
            var result = new List<Guid>();

            if (secChannel.IsInteractiveSearchEnabled && PlatformDisabledFeatureChecker.IsAnalyticDisabled(_interactiveSearchId, secServer))
            {
                result.Add(_interactiveSearchId);
            }

            if (secChannel.IsFaceDetectorEnabled && PlatformDisabledFeatureChecker.IsAnalyticDisabled(_faceDetectionId, secServer))
            {
                result.Add(_faceDetectionId);
            }

            if (secChannel.SoundDetectorEnable && PlatformDisabledFeatureChecker.IsAnalyticDisabled(_loudSoundId, secServer))
            {
                result.Add(_loudSoundId);
            }

            // Attached analytics use the analytic check and attached event processors the
            // external-plugin check; each disabled one is added in list order.
            foreach (var analyticId in secChannel.AttachedAnalystsForEditing)
            {
                if (PlatformDisabledFeatureChecker.IsAnalyticDisabled(analyticId, secServer))
                {
                    result.Add(analyticId);
                }
            }

            foreach (var externalPluginId in secChannel.AttachedEventProcessors)
            {
                if (PlatformDisabledFeatureChecker.IsExternalPluginDisabled(externalPluginId, secServer))
                {
                    result.Add(externalPluginId);
                }
            }

            return result;
        }
    }
}
