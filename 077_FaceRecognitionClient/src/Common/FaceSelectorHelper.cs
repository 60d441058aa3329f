/*
 * Computes geometry for drawing a face selection over an image shown inside a fixed ImageWidth by
 * ImageHeight area. SetScaledImageSize has to run first, since every method except GetAbsLandmark
 * measures against ScaledImageSize, which stays empty until then. The other methods turn a face
 * rectangle into relative coordinates, build a background shape with the face cut out, choose a
 * default square, or derive a square from four landmarks.
 */
using System;
using System.Windows;
using System.Windows.Media;
using PointF = System.Drawing.PointF;

namespace FaceRecognition.Client.Common
{
    internal class FaceSelectorHelper
    {
        private const int EllipseMargin = 5;
        private const double LandmarkRectEnlargeFactor = 3; // [face size] = [landmark rectangle size]*3

        public FaceSelectorHelper(int width, int height)
        {
            ImageWidth = width;
            ImageHeight = height;
        }

        public double LandmarkDiameter => 12;

        public Size ScaledImageSize { get; private set; }
        public int ImageWidth { get; }
        public int ImageHeight { get; }

        /// <summary>
        /// Fits the current image into the ImageWidth by ImageHeight box while keeping its aspect
        /// ratio. Example with a 200×100 box and a 300×200 image: the first step gives 200×133.3,
        /// which is too tall, so the height check scales by 0.75 to 150×100.
        /// </summary>
        public void SetScaledImageSize(int currentWidth, int currentHeight)
        {
            Size scaledImageSize;
            if (currentWidth >= currentHeight)
            {
                var scale = ImageWidth / (double) currentWidth;
                scaledImageSize = new Size(ImageWidth, currentHeight * scale);
            }
            else
            {
                var scale = ImageHeight / (double) currentHeight;
                scaledImageSize = new Size(currentWidth * scale, ImageHeight);
            }
            // The first step scales by the longer side only, which can still overflow the other
            // dimension when the box is not square.
            if(scaledImageSize.Width > ImageWidth)
            {
                var scale = ImageWidth / scaledImageSize.Width;
                scaledImageSize = new Size(ImageWidth, scaledImageSize.Height * scale);
            }

            if (scaledImageSize.Height > ImageHeight)
            {
                var scale = ImageHeight / scaledImageSize.Height;
                scaledImageSize = new Size(scaledImageSize.Width * scale, ImageHeight);
            }
            ScaledImageSize = scaledImageSize;
        }

        public Rect RelativeFaceRectangle(Rect faceRect)
        {
            var relative = faceRect;
            // Divides position and size by the scaled size, giving fractions of the image: a
            // 100×100 face at (50,25) in a 200×100 image becomes (0.25,0.25,0.5,1).
            relative.Scale(1 / ScaledImageSize.Width, 1 / ScaledImageSize.Height);
            return relative;
        }

        public PointCollection CreateBackgroundPolygonPoints(Rect faceRect)
        {
            var width = ScaledImageSize.Width;
            var height = ScaledImageSize.Height;
            // The outer border and the face rectangle are joined by a seam at the top right,
            // making one closed path whose inner loop lies inside the outer one; an even-odd fill
            // leaves that inner area unpainted.
            return new PointCollection(new[]
            {
                // create polygon for semitransparent background, easiest way to punch a hole in drawing context   
                new Point(width, 0),
                new Point(width, height),
                new Point(0, height),
                new Point(0, 0),      // go to the top left corner
                new Point(width, 0),  // create line to the top right corner
                faceRect.TopRight,    // create line from top right corner to bottom right corner of ROI
                faceRect.BottomRight, // beware of argument sequence
                faceRect.BottomLeft,
                faceRect.TopLeft,
                faceRect.TopRight
            });
        }

        public Rect GetDefaultFaceRect()
        {
            Rect result;
            var width = ScaledImageSize.Width;
            var height = ScaledImageSize.Height;
            // Portrait images get a square as wide as the image minus both margins, at the
            // top-left margin. Otherwise the square is as tall as the image minus both margins,
            // starting near the horizontal centre at the top margin. Example: 300×200 gives
            // (50,5,190,190).
            if (height > width)
            {
                result = new Rect(EllipseMargin, EllipseMargin, width - 2 * EllipseMargin, width - 2 * EllipseMargin);
            }
            else
            {
                var x = (width - height) / 2;
                var y = (height - height) / 2;
                var size = height - 2 * EllipseMargin;
                if (x < EllipseMargin)
                {
                    x = EllipseMargin;
                }

                if (y < EllipseMargin)
                {
                    y = EllipseMargin;
                }
                result = new Rect(x, y, size, size);
            }
            return result;
        }

        public Rect GetFaceRectByLandmarks(Point leftEye, Point rightEye, Point leftMouth, Point rightMouth)
        {
            // The box spans the outermost eye or mouth X values, from the higher eye down to the
            // lower mouth corner.
            var leftX = leftEye.X < leftMouth.X ? leftEye.X : leftMouth.X;
            var rightX = rightEye.X > rightMouth.X ? rightEye.X : rightMouth.X;
            var topY = leftEye.Y < rightEye.Y ? leftEye.Y : rightEye.Y;
            var bottomY = leftMouth.Y > rightMouth.Y ? leftMouth.Y : rightMouth.Y;

            var width = rightX - leftX;
            var height = bottomY - topY;

            var x = (rightX + leftX) / 2; // center
            var y = (bottomY + topY) / 2;

            // Example: eyes at (40,50) and (60,50), mouth corners at (42,70) and (58,70) in a
            // 200×150 image give a 20×20 box centred at (50,60). The half size is 30 and the
            // limits are 50 and 60, so the result is (20,30,60,60).
            var size = Math.Max(width, height) * LandmarkRectEnlargeFactor / 2; // desired half face size
            // Shrinks the half size so the square, kept centred on the landmarks, stays inside the
            // image.
            var maxSizeX = Math.Min(x, ScaledImageSize.Width - x); // possible max
            var maxSizeY = Math.Min(y, ScaledImageSize.Height - y); // possible max
            size = Math.Min(maxSizeX, size);
            size = Math.Min(maxSizeY, size);

            var xFaceRect = x - size;
            var yFaceRect = y - size;
            return new Rect(xFaceRect, yFaceRect, size * 2, size * 2);
        }

        public Point GetAbsLandmark(PointF landmark, Rect faceAbsRect)
        {
            // Landmarks are fractions of the face rectangle. Subtracting half of LandmarkDiameter
            // gives the top-left corner that centres a marker of that diameter. Example: (0.5,0.5)
            // in (20,30,60,60) gives (44,54).
            return new Point(
                        faceAbsRect.X + landmark.X * faceAbsRect.Width - LandmarkDiameter / 2,
                        faceAbsRect.Y + landmark.Y * faceAbsRect.Height - LandmarkDiameter / 2);
        }
    }
}
