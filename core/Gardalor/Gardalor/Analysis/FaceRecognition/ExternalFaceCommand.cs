using System;

namespace Gardalor.Analysis.FaceRecognition
{
    /// <summary>A command to a face analyst that works outside the server (on the video-analytics server).</summary>
    [Serializable]
    [GardalorSerializable]
    public abstract class ExternalFaceCommand
    {
    }
}
