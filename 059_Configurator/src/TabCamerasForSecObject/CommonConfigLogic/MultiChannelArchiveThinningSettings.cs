/*
 * Applies one set of archive depth and thinning-layer choices to a whole list of channels at once.
 * Each nullable value means "leave every channel as it is" while it is null. The setters only
 * store values, and nothing reaches the channels until ApplyTextSettings or one of the Apply
 * methods runs. Each write is gated per channel by a query on the injected one-channel feature
 * object, so channels without an active archive or an enabled second layer are skipped or have the
 * layer switched off. The count and MJPEG answers come from the channels or a constant, not from
 * the stored values.
 */
using System.Collections.Generic;
using System.Linq;
using Gardalor.Config;
using Configurator.TabCameras.TabArchive;

namespace Configurator.TabCamerasForSecObject.CommonConfigLogic
{
    internal class MultiChannelArchiveThinningSettings :
        Configurator.TabCameras.CommonConfigLogic.IChannelArchiveThinningSettings
    {
        /// <summary>
        /// Per-channel capability checks that decide, for each channel, whether an archive or layer
        /// value may be written to it.
        /// </summary>
        private readonly IOneChannelArchiveFeatures _oneChannelFeatures;
        /// <summary>
        /// Tri-state selections: null means no common value was chosen, so the matching Apply
        /// method returns without touching any channel.
        /// </summary>
        private bool? _isLayer1Active;
        private bool? _isLayer2Active;
        private double? _archiveMinDeepnessInDays;
        private double? _archiveMaxDeepnessInDays;

        public MultiChannelArchiveThinningSettings(
            List<SecChannel> secChannels,
            IOneChannelArchiveFeatures oneChannelArchiveFeatures
        )
        {
            _oneChannelFeatures = oneChannelArchiveFeatures;
            SecChannels = secChannels;
            _archiveMinDeepnessInDays = null;
            _archiveMaxDeepnessInDays = null;
            _isLayer1Active = null;
            _isLayer2Active = null;

            // Layer editors are created here so the Apply methods can read their nullable depth
            // and FPS; a null value in them leaves that channel field unchanged.
            Layer1Settings = new ArchiveThinningLayerSettingsVm();
            Layer2Settings = new ArchiveThinningLayerSettingsVm();
        }

        public IArchiveLayerThinningSettings Layer1Settings { get; }
        public IArchiveLayerThinningSettings Layer2Settings { get; }

        /// <summary>
        /// This is the list instance the caller passed in, and the Apply methods change its
        /// channels in place.
        /// </summary>
        public List<SecChannel> SecChannels { get; }

        public bool? IsLayer1Active
        {
            get => _isLayer1Active;

            set => _isLayer1Active = value;
        }

        public bool? IsLayer2Active
        {
            get => _isLayer2Active;

            set => _isLayer2Active = value;
        }

        public double? ArchiveMinDeepnessInDays
        {
            get => _archiveMinDeepnessInDays;

            set => _archiveMinDeepnessInDays = value;
        }

        public double? ArchiveMaxDeepnessInDays
        {
            get => _archiveMaxDeepnessInDays;

            set => _archiveMaxDeepnessInDays = value;
        }

        /// <summary>
        /// Runs the four apply steps in turn; each checks only its own field and writes different
        /// channel fields, so any one of them can also be called on its own.
        /// </summary>
        public void ApplyTextSettings()
        {
            ApplyArchiveMinDeepnessInDaysSettings();
            ApplyArchiveMaxDeepnessInDaysSettings();
            ApplyLayer1EnabledSettings();
            ApplyLayer2EnabledSettings();
        }

        /// <summary>
        /// With a stored value of 30, every channel that passes IsArchiveEnabledAndActive gets
        /// ArchiveMinDeepnessInDays = 30, and all other channels keep their own value.
        /// </summary>
        public void ApplyArchiveMinDeepnessInDaysSettings()
        {
            if (_archiveMinDeepnessInDays == null)
            {
                return;
            }

            // -1 is never written to a channel; it resets the stored value to null, so later calls
            // do nothing until a new value is set.
            if (_archiveMinDeepnessInDays.Value == -1)
            {
                _archiveMinDeepnessInDays = null;
                return;
            }

            foreach (var secChannel in SecChannels)
            {
                if (!_oneChannelFeatures.IsArchiveEnabledAndActive(secChannel))
                {
                    continue;
                }

                secChannel.ArchiveMinDeepnessInDays = _archiveMinDeepnessInDays.Value;
            }
        }

        /// <summary>
        /// Same as the minimum-depth method but for the maximum depth, with the same null and -1
        /// handling and the same per-channel check.
        /// </summary>
        public void ApplyArchiveMaxDeepnessInDaysSettings()
        {
            if (_archiveMaxDeepnessInDays == null)
            {
                return;
            }

            if (_archiveMaxDeepnessInDays.Value == -1)
            {
                _archiveMaxDeepnessInDays = null;
                return;
            }

            foreach (var secChannel in SecChannels)
            {
                if (!_oneChannelFeatures.IsArchiveEnabledAndActive(secChannel))
                {
                    continue;
                }

                secChannel.ArchiveMaxDeepnessInDays = _archiveMaxDeepnessInDays.Value;
            }
        }

        /// <summary>
        /// False turns layer 1 off on every channel. True sets LayerEnabled to the channel's
        /// IsArchiveEnabledAndActive result, so a channel without an active archive ends up with
        /// the layer off.
        /// </summary>
        public void ApplyLayer1EnabledSettings()
        {
            if (!_isLayer1Active.HasValue)
            {
                return;
            }

            foreach (var secChannel in SecChannels)
            {
                if (!_isLayer1Active.Value)
                {
                    secChannel.ArchiveThinningSettings.Layer1.LayerEnabled = false;
                    continue;
                }

                var active = _oneChannelFeatures.IsArchiveEnabledAndActive(secChannel);
                secChannel.ArchiveThinningSettings.Layer1.LayerEnabled = active;
                // Depth and FPS are copied only to channels where the layer ended up enabled.
                // Example: MaxDeepness 7 and FPS null give that channel MaxDeepnessInDays = 7
                // while its RequiredFps stays unchanged.
                if (Layer1Settings != null && active)
                {
                    var maxDays = Layer1Settings.NullableMaxDeepnessInDays;
                    if (maxDays != null)
                    {
                        secChannel.ArchiveThinningSettings.Layer1.MaxDeepnessInDays = maxDays.Value;
                    }

                    var fps = Layer1Settings.NullableRequiredFps;
                    if (fps != null)
                    {
                        secChannel.ArchiveThinningSettings.Layer1.RequiredFps = fps.Value;
                    }
                }
            }
        }

        /// <summary>
        /// Works like the layer 1 method, but each channel is checked with
        /// IsLayer2ForThinningEnabled instead of the archive check.
        /// </summary>
        public void ApplyLayer2EnabledSettings()
        {
            if (!_isLayer2Active.HasValue)
            {
                return;
            }

            foreach (var secChannel in SecChannels)
            {
                if (!_isLayer2Active.Value)
                {
                    secChannel.ArchiveThinningSettings.Layer2.LayerEnabled = false;
                    continue;
                }

                var active = _oneChannelFeatures.IsLayer2ForThinningEnabled(secChannel);
                secChannel.ArchiveThinningSettings.Layer2.LayerEnabled = active;
                if (Layer2Settings != null && active)
                {
                    var maxDays = Layer2Settings.NullableMaxDeepnessInDays;
                    if (maxDays != null)
                    {
                        secChannel.ArchiveThinningSettings.Layer2.MaxDeepnessInDays = maxDays.Value;
                    }

                    var fps = Layer2Settings.NullableRequiredFps;
                    if (fps != null)
                    {
                        secChannel.ArchiveThinningSettings.Layer2.RequiredFps = fps.Value;
                    }
                }
            }
        }

        /// <summary>
        /// Counts channels whose ArchiveEnabled flag is set, reading the channels themselves rather
        /// than any layer field.
        /// </summary>
        public int GetCountOfChannelsWithArchiveThinningIsActive()
        {
            return SecChannels.Count(secChannel => secChannel.ArchiveEnabled);
        }

        /// <summary>
        /// Returns a constant false for the multi-channel case.
        /// </summary>
        public bool IsArchivingStreamMjpeg()
        {
            return false;
        }
    }
}
