/*
 * Exposes analytics settings for a group of channels through IChannelAnalyticsSettings. The
 * channel list goes only into a MultiChannelGeneralSettings object, which serves as the shared
 * general-settings view. The two tri-state flags are readonly and stay null, so a caller reading
 * them for the group always gets null rather than true or false.
 */
using System;
using System.Collections.Generic;
using Gardalor.Analysis;
using Gardalor.Analysis.SoundAnalysis;
using Gardalor.DecodingProviding;
using Configurator.TabCameras.CommonConfigLogic;

namespace Configurator.TabCamerasForSecObject.CommonConfigLogic
{
    internal class MultiChannelAnalyticsSettings : IChannelAnalyticsSettings
    {
        /// <summary>
        /// Readonly and assigned only here, so IsDeviceMotionDetectorActive returns null for every
        /// instance.
        /// </summary>
        private readonly bool? _isDeviceMotionDetectorActive = null;
        /// <summary>
        /// Same as above: IsSoundActive returns null for every instance, because nothing assigns
        /// this field later.
        /// </summary>
        private readonly bool? _isSoundActive = null;

        /// <summary>
        /// The list is not kept in this class. It is handed on to MultiChannelGeneralSettings,
        /// which builds the general settings for the same channels.
        /// </summary>
        public MultiChannelAnalyticsSettings(List<Gardalor.Config.SecChannel> secChannels)
        {
            // Built once and exposed through a get-only property, so every caller reading
            // ChannelGeneralSettings gets this same object.
            ChannelGeneralSettings = new MultiChannelGeneralSettings(secChannels);
        }

        public IChannelGeneralSettings ChannelGeneralSettings { get; }


        public bool? IsDeviceMotionDetectorActive
        {
            get { return _isDeviceMotionDetectorActive; }
        }

        public bool? IsSoundActive
        {
            get { return _isSoundActive; }
        }

        #region не поддерживаемое

        public Dictionary<Guid, byte[]> AnalystsSettings
        {
            get
            {
                throw new NotImplementedException();
            }
        }

        public PerspectiveInitialiseSettings PerspectiveSettings
        {
            get
            {
                throw new NotImplementedException();
            }
            set
            {
                throw new NotImplementedException();
            }
        }

        public List<Guid> AttachedAnalystsForEditing
        {
            get
            {
                throw new NotImplementedException();
            }
        }

        public bool IsPerspectiveActive
        {
            get
            {
                throw new NotImplementedException();
            }
            set
            {
                throw new NotImplementedException();
            }
        }

        public bool UseAnalysts
        {
            get
            {
                throw new NotImplementedException();
            }
            set
            {
                throw new NotImplementedException();
            }
        }

        public SoundDetectorParameters SoundDetectorSettings
        {
            get
            {
                throw new NotImplementedException();
            }
            set
            {
                throw new NotImplementedException();
            }
        }

        public bool IsSoundDetectorActive
        {
            get
            {
                throw new NotImplementedException();
            }
            set
            {
                throw new NotImplementedException();
            }
        }

        public bool IsAttachedAnyAnalyst()
        {
            throw new NotImplementedException();
        }

        public AdditionalDecodingInfo GetAdditionalDecodingInfo()
        {
            throw new NotImplementedException();
        }

        #endregion
    }
}
