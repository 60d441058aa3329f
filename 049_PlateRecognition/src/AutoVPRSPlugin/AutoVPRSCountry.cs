using System;
using System.Collections.Generic;

namespace AutoVPRSPlugin
{
    /// <summary>
    /// A country chosen in a channel's Vit settings: its recognition library, its licence feature and
    /// the numbers of the plate templates to read.
    /// </summary>
    [Serializable]
    [AlarusSerializable]
    public class AutoVPRSCountry
    {
        public string DllName { get; set; }

        public int FeatureId { get; set; }

        public List<int> AutoTemplates { get; set; } = new List<int>();
    }
}
