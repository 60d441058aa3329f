using System;

namespace Gardalor.Analysis.VideoAnalysts
{
    /// <summary>
    /// Base of an analyst's settings for one channel, as the config stores them.
    /// </summary>
    [Serializable, GardalorSerializable]
    public abstract class ChannelSettingsBase
    {
    }
}
