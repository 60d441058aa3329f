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

        public AdditionalDecodingInfo()
        {
        }

        /// <summary>The three values a decoding server's client passes with a channel (its insert command).</summary>
        public AdditionalDecodingInfo(int parameter1, int parameter2, int parameter3)
        {
            Parameter1 = parameter1;
            Parameter2 = parameter2;
            Parameter3 = parameter3;
        }

        public int Parameter1 { get; set; }

        public int Parameter2 { get; set; }

        public int Parameter3 { get; set; }
    }
}
