using System.Collections.Generic;

namespace Gardalor
{
    /// <summary>The video cards of the machine.</summary>
    public interface IVideoCardsInfoProvider
    {
        /// <summary>The names of the video cards; empty when none can be read.</summary>
        List<string> GetVideoCardNames();
    }
}
