/*
 * Holds the start and end times of a motion interval and one frame record.
 */
using System;
using Recar2.Algorithms;

namespace Recar2.Core {
    class MotionData {
        public DateTime MotionStart;
        public DateTime MotionEnd;
        public readonly FrameInfo Frame = new FrameInfo();
    }
}
