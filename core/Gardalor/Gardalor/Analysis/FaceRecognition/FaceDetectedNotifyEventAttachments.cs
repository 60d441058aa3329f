using System;

namespace Gardalor.Analysis.FaceRecognition
{
    /// <summary>What a face event hands to the server's other services: the face found and where it is on the frame.</summary>
    [Serializable]
    [GardalorSerializable]
    public class FaceDetectedNotifyEventAttachments
    {
        public FaceDetectedNotifyEventAttachments(Guid faceId, double faceWidth, double faceHeight, double faceLeft, double faceTop, double similarity)
        {
            FaceId = faceId;
            FaceWidth = faceWidth;
            FaceHeight = faceHeight;
            FaceLeft = faceLeft;
            FaceTop = faceTop;
            Similarity = similarity;
        }

        public Guid FaceId { get; }

        public double FaceWidth { get; }

        public double FaceHeight { get; }

        public double FaceLeft { get; }

        public double FaceTop { get; }

        public double Similarity { get; }
    }
}
