using System;
using System.Collections.Generic;
using System.Windows;

namespace Gardalor.Archiving.InteractiveSearch
{
    /// <summary>
    /// What an interactive search looks for: the channels and their time ranges, how many objects, from
    /// when, in which area of the frame (fractions), found by which search (motion objects or the
    /// indexator), and the index patterns and classes or the tracker conditions they must meet.
    /// </summary>
    [Serializable, GardalorSerializable]
    public class InteractiveSearchParams
    {
        public List<InteractiveSearchChannelParams> ChannelParams { get; set; } = new List<InteractiveSearchChannelParams>();

        public int objectsNum;

        public DateTime fromTime;

        public Rect place = new Rect(0, 0, 1, 1);

        public FramePartType FramePartType { get; set; }

        public IndexatorSearchParams IndexatorParams { get; set; }

        /// <summary>The tracker's conditions; with them only objects of tracks are found.</summary>
        public object TrackerSearchParams { get; set; }
    }
}
