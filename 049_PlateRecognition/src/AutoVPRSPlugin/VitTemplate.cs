using System;

namespace AutoVPRSPlugin
{
    /// <summary>
    /// One plate template of a <see cref="VitCountry"/>: its number and a picture of it (image file bytes).
    /// </summary>
    [Serializable]
    [AlarusSerializable]
    public class VitTemplate
    {
        public int TemplateNumber { get; set; }

        public byte[] TemplateImage { get; set; }
    }
}
