/*
 * No-op IChannelsInViewController handed to GisViewModel by GisEditor: neither event is ever
 * raised, the two getters return a fresh empty list on every call, and every other method does
 * nothing.
 */
using System;
using System.Collections.Generic;
using Gardalor.GUI;
using Gardalor.GUI.LocalViews;

namespace Configurator.TabGis
{
    class FakeGisChannelsInViewController : IChannelsInViewController
    {
        public event Action ChannelsConfigChanged;
        public event Action<Guid> ChannelFocused;

        /// <summary>
        /// A new list per call, so callers may change it without side effects.
        /// </summary>
        public List<Guid> GetAllowedChannels()
        {
            return new List<Guid>();
        }

        public List<Guid> GetSelectedChannels()
        {
            return new List<Guid>();
        }

        public void SelectChannels(List<Guid> channels)
        {
        }

        public void FocuseChannel(Guid channel)
        {
        }

        public void PutChannel(Guid channel)
        {
        }

        public void RemoveChannel(Guid channel)
        {
        }

        public void RaiseOnSelectedChannelsChanged()
        {
        }

        public void SetChannelsInOptimalView(List<Guid> channels)
        {
        }
    }
}
