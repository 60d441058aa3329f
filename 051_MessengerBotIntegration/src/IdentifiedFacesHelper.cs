using System.Drawing;
using Gardalor.Analysis.FaceRecognition;

/// <summary>Marks the face a face event found on the event's frame.</summary>
internal static class IdentifiedFacesHelper
{
    /// <summary>
    /// Draws a frame around the face; the event gives the face's place as parts of the picture's width
    /// and height (0 to 1).
    /// </summary>
    public static void DrawFaceRegionOnFaceImage(Bitmap image, FaceDetectedNotifyEventAttachments attachments)
    {
        var region = new RectangleF((float)(attachments.FaceLeft * image.Width), (float)(attachments.FaceTop * image.Height),
            (float)(attachments.FaceWidth * image.Width), (float)(attachments.FaceHeight * image.Height));
        using (Graphics graphics = Graphics.FromImage(image))
        using (var pen = new Pen(Color.LimeGreen, System.Math.Max(2, image.Width / 200)))
        {
            graphics.DrawRectangle(pen, region.X, region.Y, region.Width, region.Height);
        }
    }
}
