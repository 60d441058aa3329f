using System;
using Gardalor.Config;
using Configurator.TabCameras.CommonConfigLogic;

namespace Configurator
{
    /// <summary>The general settings of one channel.</summary>
    internal class ChannelGeneralSettings : ChannelSettingsBase, IChannelGeneralSettings
    {
        public ChannelGeneralSettings(SecChannel secChannel)
            : base(secChannel)
        {
        }

        public Guid DevTypeId
        {
            get => SecChannel.DevTypeId;
            set => SecChannel.DevTypeId = value;
        }

        public Guid Id => SecChannel.Id;

        public bool IsSpecialRecorderLicenseActive => SecChannel.IsOnlyRegistratorChannel;

        public int GetAllChannelsCount()
        {
            return 1;
        }

        public int GetCountOfChannelsWithNarrowActive()
        {
            return SecChannel.IsNarrow ? 1 : 0;
        }
    }
}
