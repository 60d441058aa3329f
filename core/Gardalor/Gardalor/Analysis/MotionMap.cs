using System;
using System.Collections.Generic;

namespace Gardalor.Analysis
{
    /// <summary>
    /// The motion found in one frame: the map's size in pixels and the moving objects; the server
    /// hands none (null) when nothing moved.
    /// </summary>
    [Serializable]
    public class MotionMap
    {
        public MotionMap(int width, int height, List<MotionObject> motionObjects)
        {
            Width = width;
            Height = height;
            this.motionObjects = motionObjects;
        }

        public int Width { get; }

        public int Height { get; }

        public List<MotionObject> motionObjects;
    }
}
