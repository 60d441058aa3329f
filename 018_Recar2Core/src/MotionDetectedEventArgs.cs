/*
 * Event arguments reporting a change in motion state for a video channel, with the frame matrix at
 * that moment; only this assembly can construct them.
 */
using System;
using Recar2.Algorithms.Primitives;

namespace Recar2.Core {
    public sealed class MotionDetectedEventArgs : EventArgs {
        internal MotionDetectedEventArgs(IVideoChannel videoChannel, Matrix matrix, Boolean haveMotion) {
            this.VideoChannel = videoChannel;
            Matrix = matrix;
            HaveMotion = haveMotion;
        }

        public Boolean HaveMotion { get; }

        public Matrix Matrix { get; }

        public IVideoChannel VideoChannel { get; }
    }
}
