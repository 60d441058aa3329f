using System;

namespace Gardalor.IpDevices.Commands
{
    /// <summary>Turns the camera so that the point of the frame of the stream (in pixels of a frame of the given size) comes to the centre.</summary>
    [Serializable, GardalorSerializable]
    public class MoveToPtzCommand : PtzCommand
    {
        public MoveToPtzCommand(StreamTypes streamType, System.Windows.Point position, System.Windows.Size frameSize)
        {
            StreamType = streamType;
            Position = position;
            FrameSize = frameSize;
        }

        public StreamTypes StreamType { get; set; }

        public System.Windows.Point Position { get; set; }

        public System.Windows.Size FrameSize { get; set; }
    }
}
