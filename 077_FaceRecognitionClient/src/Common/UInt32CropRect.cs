namespace FaceRecognition.Client.Common
{
    /// <summary>The part of an archive frame a face photo is cut from (the event's face rectangle, relative to the frame).</summary>
    internal class UInt32CropRect : NormalizedRect
    {
        public UInt32CropRect(double x, double y, double width, double height)
            : base(x, y, width, height)
        {
        }
    }
}
