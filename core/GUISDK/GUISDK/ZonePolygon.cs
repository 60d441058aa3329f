using System;

namespace GUISDK
{
    /// <summary>
    /// A named zone outline drawn on a channel's frame.
    /// </summary>
    [Serializable]
    [GardalorSerializable]
    public class ZonePolygon
    {
        public ZonePolygon(string name)
        {
            Name = name;
        }

        public string Name { get; set; }
    }
}
