using System;
using System.Collections.Generic;

namespace Gardalor.GUI.LocalViews
{
    /// <summary>The channels a screen shows in its layout: which may be shown, which are selected.</summary>
    public interface IChannelsInViewController
    {
        event Action ChannelsConfigChanged;

        event Action<Guid> ChannelFocused;

        List<Guid> GetAllowedChannels();

        List<Guid> GetSelectedChannels();

        void SelectChannels(List<Guid> channels);

        void FocuseChannel(Guid channel);

        void PutChannel(Guid channel);

        void RemoveChannel(Guid channel);

        void RaiseOnSelectedChannelsChanged();

        void SetChannelsInOptimalView(List<Guid> channels);
    }
}
