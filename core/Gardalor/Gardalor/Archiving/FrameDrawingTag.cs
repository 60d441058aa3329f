using System;

namespace Gardalor.Archiving
{
    /// <summary>What a drawn frame shows: its source.</summary>
    public class FrameDrawingTag
    {
        public Guid srcid;
    }
}
