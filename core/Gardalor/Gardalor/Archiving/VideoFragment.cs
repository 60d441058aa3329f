using System;

namespace Gardalor.Archiving
{
    /// <summary>A recorded fragment of a source, from its first to its last frame.</summary>
    [Serializable, GardalorSerializable]
    public class VideoFragment
    {
        public Guid Id;

        public FrameLink begLink;

        public FrameLink endLink;

        public FragmentTypes FragmentType;

        public VideoFragment(Guid id, FrameLink beginLink, FrameLink endLink, FragmentTypes fragmentType)
        {
            Id = id;
            begLink = beginLink;
            this.endLink = endLink;
            FragmentType = fragmentType;
        }
    }
}
