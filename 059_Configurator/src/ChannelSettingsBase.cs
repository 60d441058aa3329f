using Gardalor.Config;

namespace Configurator
{
    /// <summary>A settings section over one channel of the config.</summary>
    internal abstract class ChannelSettingsBase
    {
        protected ChannelSettingsBase(SecChannel secChannel)
        {
            SecChannel = secChannel;
        }

        public SecChannel SecChannel { get; }
    }
}
