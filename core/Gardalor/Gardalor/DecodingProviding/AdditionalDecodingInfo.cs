using System;
using System.Collections.Generic;

namespace Gardalor.DecodingProviding
{
    /// <summary>What a decoder of a channel's frames needs beyond the frames: the analysts' extra settings.</summary>
    [Serializable]
    public class AdditionalDecodingInfo
    {
        public static readonly AdditionalDecodingInfo Empty = new AdditionalDecodingInfo();

        public Dictionary<Guid, byte[]> AnalystsSettings { get; set; } = new Dictionary<Guid, byte[]>();
    }
}
