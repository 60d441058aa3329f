/*
 * Presents general settings for a list of channels, taking only the channel count and the number
 * of channels with IsNarrow set from the channels themselves. Every other member returns a fixed
 * or freshly generated value.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Gardalor;
using Gardalor.Config;

namespace Configurator.TabCamerasForSecObject.CommonConfigLogic
{
    internal class MultiChannelGeneralSettings : Configurator.TabCameras.CommonConfigLogic.IChannelGeneralSettings
    {
        private Dictionary<StreamTypes, VideoStreamFormats> _streamFormats =
            new Dictionary<StreamTypes, VideoStreamFormats>();

        private Dictionary<StreamTypes, bool> _streamActiveMap = new Dictionary<StreamTypes, bool>();

        public MultiChannelGeneralSettings(List<SecChannel> secChannels)
        {
            SecChannels = secChannels;

            // Gives both maps an entry for every StreamTypes member, with format None and active
            // true, so a lookup by any enum value finds its key.
            foreach (StreamTypes type in Enum.GetValues(typeof(StreamTypes)))
            {
                _streamFormats[type] = VideoStreamFormats.None;
                _streamActiveMap[type] = true;
            }
        }

        public List<SecChannel> SecChannels { get; }

        /// <summary>
        /// A new Guid is generated on every read, so two reads never compare equal, and any value
        /// assigned is ignored.
        /// </summary>
        public Guid DevTypeId
        {
            get => Guid.NewGuid();
            set { }
        }

        public bool IsSpecialRecorderLicenseActive => false;

        public bool IsConfigured => false;

        public Guid Id => Guid.NewGuid();

        public int GetAllChannelsCount()
        {
            return SecChannels.Count;
        }

        /// <summary>
        /// Counts only the channels whose IsNarrow flag is set.
        /// </summary>
        public int GetCountOfChannelsWithNarrowActive()
        {
            return SecChannels.Count(channel => channel.IsNarrow);
        }
    }
}
