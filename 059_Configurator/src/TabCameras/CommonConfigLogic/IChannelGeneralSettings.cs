using System;

namespace Configurator.TabCameras.CommonConfigLogic
{
    /// <summary>What the settings pages share of the channels they edit: the device model, the id, the count.</summary>
    internal interface IChannelGeneralSettings
    {
        Guid DevTypeId { get; set; }

        Guid Id { get; }

        bool IsSpecialRecorderLicenseActive { get; }

        int GetAllChannelsCount();

        int GetCountOfChannelsWithNarrowActive();
    }
}
