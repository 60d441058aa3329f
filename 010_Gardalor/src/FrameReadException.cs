/*
 * Message-less GardalorException that RawFrameReader throws when the frame source cannot seek.
 */
using Gardalor;

public class FrameReadException : GardalorException
{
    public FrameReadException()
    {
    }
}
