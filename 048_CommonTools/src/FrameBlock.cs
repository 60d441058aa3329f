/*
 * Immutable holder for a camera's motion picture: the frame's size, a byte buffer with its stride,
 * a viewport rectangle and a timestamp.
 */
using System;
using System.Windows;

public class FrameBlock
{
    private readonly int _frameWidth;

    private readonly int _frameHeight;

    private readonly byte[] _motionPicture;

    private readonly int _motionPictureStride;

    private readonly Guid _cameraId;

    private readonly Rect _viewPort;

    private readonly DateTime _frameTimestamp;

    public int Width => _frameWidth;

    public int Height => _frameHeight;

    /// <summary>
    /// Data, Id and Region expose the motion picture, camera id and viewport under different names.
    /// The buffer is shared with the caller, not copied.
    /// </summary>
    public byte[] Data => _motionPicture;

    public int Stride => _motionPictureStride;

    public Guid Id => _cameraId;

    public Rect Region => _viewPort;

    public DateTime FrameTimestamp => _frameTimestamp;

    public FrameBlock(DateTime frameTimestamp, Guid cameraId, Rect viewPort, int frameWidth, int frameHeight, byte[] motionPicture, int motionPictureStride)
    {
        _frameWidth = frameWidth;
        _frameHeight = frameHeight;
        _motionPictureStride = motionPictureStride;
        _cameraId = cameraId;
        _viewPort = viewPort;
        _motionPicture = motionPicture;
        _frameTimestamp = frameTimestamp;
    }
}
