using System.Collections.Generic;

namespace Gardalor.Analysis
{
    /// <summary>
    /// An analyst client whose zones are kept in its general settings (for all channels) rather than per channel.
    /// </summary>
    public interface IGeneralZonesAnalyst
    {
        List<VideoAnalystZone> GetGeneralZones(object generalSettings);
    }
}
