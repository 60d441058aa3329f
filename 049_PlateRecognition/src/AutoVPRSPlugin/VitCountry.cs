using System;
using System.Collections.Generic;

namespace AutoVPRSPlugin
{
    /// <summary>
    /// A country the Vit engine can read plates of, as its settings report it: the country's
    /// recognition library, the licence feature it needs and its plate templates. A country that
    /// belongs to another (a region) names its head country; -1 means none.
    /// </summary>
    [Serializable]
    [AlarusSerializable]
    public class VitCountry
    {
        public string DllName { get; set; }

        public int FeatureId { get; set; }

        public int CountryNumber { get; set; }

        public string CountryName { get; set; }

        public int CountryHeadNumber { get; set; } = -1;

        public string CountryHeadName { get; set; }

        public List<VitTemplate> Templates { get; set; } = new List<VitTemplate>();
    }
}
