/*
 * Event arguments carrying a video channel, a sequence of frame records, and the times the object
 * was detected and lost; only this assembly can construct them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Recar2.Algorithms;

namespace Recar2.Core {
    public sealed class UnknownObjectDetectedArgs : EventArgs {
        internal UnknownObjectDetectedArgs(IVideoChannel videoChannel, IEnumerable<FrameInfo> frames, DateTime start, DateTime end) {
            Frames = frames;
            Detected = start;
            Lost = end;
            Camera = videoChannel;
        }

        public IVideoChannel Camera { get; }

        public IEnumerable<FrameInfo> Frames { get; }

        public DateTime Detected { get; }

        public DateTime Lost { get; }

        public override String ToString() {
            // Frames is enumerated again on each call in order to count its items.
            return $"cam:{Camera}, {Frames.Count()} frames, [{Detected} - {Lost}]";
        }
    }
}
