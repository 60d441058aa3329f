using System;
using Recar2.Algorithms;

namespace Recar2.Core
{
    /// <summary>A decision made on a channel.</summary>
    public sealed class RecognizedEventArgs : EventArgs
    {
        public RecognizedEventArgs(IVideoChannel channel, Decision decision)
        {
            Channel = channel;
            Decision = decision;
        }

        public IVideoChannel Channel { get; }

        public Decision Decision { get; }
    }
}
