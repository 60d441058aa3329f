/*
 * Adapts one SecChannel's archive thinning settings to the IChannelArchiveThinningSettings
 * interface used by the camera tabs. Most properties read and write the channel directly. The two
 * layer view-models are different: they are filled from the channel's Layer1 and Layer2 values
 * once, in the constructor. Each one writes its edits back through its own SettingsChanged
 * handler. The channel count is delegated to the multi-channel settings class.
 */
using Configurator.TabCamerasForSecObject.CommonConfigLogic;
using System.Collections.Generic;
using Gardalor.Config;
using Configurator.TabCameras.TabArchive;

namespace Configurator.TabCameras.CommonConfigLogic
{
    internal class ChannelArchiveThinningSettings : IChannelArchiveThinningSettings
    {
        public ChannelArchiveThinningSettings(SecChannel secChannel)
        {
            SecChannel = secChannel;

            // The view-model gets a snapshot of the channel's Layer1 values at construction. If
            // the channel's layer values change elsewhere later, the view-model still shows the
            // old values until a new instance is built.
            Layer1Settings = new ArchiveThinningLayerSettingsVm
            {
                LayerEnabled = SecChannel.ArchiveThinningSettings.Layer1.LayerEnabled,
                NullableMaxDeepnessInDays = SecChannel.ArchiveThinningSettings.Layer1.MaxDeepnessInDays,
                NullableRequiredFps = SecChannel.ArchiveThinningSettings.Layer1.RequiredFps
            };
            // Without this subscription, edits made in the layer view-model would stay in the
            // view-model and never reach the channel.
            Layer1Settings.SettingsChanged += Layer1SettingsOnSettingsChanged;

            Layer2Settings = new ArchiveThinningLayerSettingsVm
            {
                LayerEnabled = SecChannel.ArchiveThinningSettings.Layer2.LayerEnabled,
                NullableMaxDeepnessInDays = SecChannel.ArchiveThinningSettings.Layer2.MaxDeepnessInDays,
                NullableRequiredFps = SecChannel.ArchiveThinningSettings.Layer2.RequiredFps
            };
            Layer2Settings.SettingsChanged += Layer2SettingsOnSettingsChanged;
        }

        public SecChannel SecChannel { get; }

        public bool? IsLayer1Active
        {
            get { return SecChannel.ArchiveThinningSettings.Layer1.LayerEnabled; }
            // A null from the UI (for example an indeterminate checkbox) is stored as false,
            // because the channel field is not nullable.
            set { SecChannel.ArchiveThinningSettings.Layer1.LayerEnabled = value.GetValueOrDefault(); }
        }

        public bool? IsLayer2Active
        {
            get { return SecChannel.ArchiveThinningSettings.Layer2.LayerEnabled; }
            set { SecChannel.ArchiveThinningSettings.Layer2.LayerEnabled = value.GetValueOrDefault(); }
        }

        public double? ArchiveMinDeepnessInDays
        {
            get { return SecChannel.ArchiveMinDeepnessInDays; }
            // A cleared (null) value is written to the channel as 0 days, not left unchanged.
            set { SecChannel.ArchiveMinDeepnessInDays = value.GetValueOrDefault(); }
        }

        public double? ArchiveMaxDeepnessInDays
        {
            get { return SecChannel.ArchiveMaxDeepnessInDays; }
            set { SecChannel.ArchiveMaxDeepnessInDays = value.GetValueOrDefault(); }
        }

        public IArchiveLayerThinningSettings Layer1Settings { get; }
        public IArchiveLayerThinningSettings Layer2Settings { get; }

        public bool IsArchivingStreamMjpeg()
        {
            return SecChannel.IsArchivingStreamMjpeg();
        }

        /// <summary>
        /// The three fields are treated differently. LayerEnabled is always written, with null
        /// becoming false. Deepness and fps are written only when they have a value. Example:
        /// view-model {null, null, 12} stores Enabled=false, keeps the channel's old deepness and
        /// sets RequiredFps to 12.
        /// </summary>
        private void Layer1SettingsOnSettingsChanged()
        {
            SecChannel.ArchiveThinningSettings.Layer1.LayerEnabled = Layer1Settings.LayerEnabled.GetValueOrDefault();
            if (Layer1Settings.NullableMaxDeepnessInDays != null)
            {
                SecChannel.ArchiveThinningSettings.Layer1.MaxDeepnessInDays = Layer1Settings.NullableMaxDeepnessInDays.Value;
            }
            if (Layer1Settings.NullableRequiredFps != null)
            {
                SecChannel.ArchiveThinningSettings.Layer1.RequiredFps = Layer1Settings.NullableRequiredFps.Value;
            }
        }

        /// <summary>
        /// Same write-back as the Layer1 handler, applied to Layer2 with the same null rules.
        /// </summary>
        private void Layer2SettingsOnSettingsChanged()
        {
            SecChannel.ArchiveThinningSettings.Layer2.LayerEnabled = Layer2Settings.LayerEnabled.GetValueOrDefault();
            if (Layer2Settings.NullableMaxDeepnessInDays != null)
            {
                SecChannel.ArchiveThinningSettings.Layer2.MaxDeepnessInDays = Layer2Settings.NullableMaxDeepnessInDays.Value;
            }
            if (Layer2Settings.NullableRequiredFps != null)
            {
                SecChannel.ArchiveThinningSettings.Layer2.RequiredFps = Layer2Settings.NullableRequiredFps.Value;
            }
        }
    

        // One channel: every setter above already writes to it, so there is nothing left to apply.
        public void ApplyTextSettings()
        {
        }

        public void ApplyArchiveMinDeepnessInDaysSettings()
        {
        }

        public void ApplyArchiveMaxDeepnessInDaysSettings()
        {
        }

        public void ApplyLayer1EnabledSettings()
        {
        }

        public void ApplyLayer2EnabledSettings()
        {
        }

        /// <summary>
        /// Wraps this channel in a one-element list and passes null as the second argument. The
        /// multi-channel counting logic therefore counts over this channel alone.
        /// </summary>
        public int GetCountOfChannelsWithArchiveThinningIsActive() => new MultiChannelArchiveThinningSettings(new List<SecChannel> { SecChannel }, null).GetCountOfChannelsWithArchiveThinningIsActive();
}
}
