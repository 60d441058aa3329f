using System.Collections.Generic;
using System.Linq;

namespace Gardalor.Config
{
    /// <summary>
    /// Builds the channels tree a client shows from a common config: channels that are bound to no server
    /// of the config are left out (and, when asked, disabled channels), and folders left empty by that are
    /// dropped.
    /// </summary>
    public class LocalConfig
    {
        private CommonConfig _commonConfig;

        public void Initialize(CommonConfig commonConfig)
        {
            _commonConfig = commonConfig;
        }

        public ChannelsConfig ConstructLocalChannelsConfig(ChannelsConfig channelsConfig, bool onlyBoundChannels)
        {
            return ConstructLocalChannelsConfig(channelsConfig, onlyBoundChannels, false);
        }

        public ChannelsConfig ConstructLocalChannelsConfig(ChannelsConfig channelsConfig, bool onlyBoundChannels, bool skipDisabledChannels)
        {
            return new ChannelsConfig
            {
                RootSecObject = Copy(channelsConfig.RootSecObject, onlyBoundChannels, skipDisabledChannels) ?? new SecObject { Id = channelsConfig.RootSecObject.Id, Name = channelsConfig.RootSecObject.Name }
            };
        }

        private SecObject Copy(SecObject folder, bool onlyBoundChannels, bool skipDisabledChannels)
        {
            var copy = new SecObject { Id = folder.Id, Name = folder.Name };
            copy.channels.AddRange(folder.channels.Where(channel => IsShown(channel, onlyBoundChannels, skipDisabledChannels)));
            foreach (SecObject child in folder.childObjects)
            {
                SecObject childCopy = Copy(child, onlyBoundChannels, skipDisabledChannels);
                if (childCopy != null)
                {
                    copy.childObjects.Add(childCopy);
                }
            }
            return copy.channels.Count == 0 && copy.childObjects.Count == 0 ? null : copy;
        }

        private bool IsShown(SecChannel channel, bool onlyBoundChannels, bool skipDisabledChannels)
        {
            if (skipDisabledChannels && channel.IsDisabled)
            {
                return false;
            }
            if (!onlyBoundChannels)
            {
                return true;
            }
            ChannelBindings bindings;
            return _commonConfig.ChannelsBindings.TryGetValue(channel.Id, out bindings) && _commonConfig.GetServer(bindings.ServerId) != null;
        }
    }
}
