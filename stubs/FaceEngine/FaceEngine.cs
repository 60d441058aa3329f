// Stands in for the face recognition neural engine (not in the parts), which finds the face on a photo
// or a video frame, gives its index (the face's feature vector) and tells how alike two indices are. Here
// the photo is decoded (System.Drawing), or the frame's pixels taken, into a 32x32 grey picture; the face is the box of the cells that stand out
// from the picture's border (none: no face, as on a blank or undecodable photo); its index is the box
// resampled to 16x16, less its mean, scaled into signed bytes; two indices are as alike as the cosine of
// their vectors (below zero: not at all).
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.IO;
using System.Runtime.InteropServices;
using FaceRecognition.Common;

namespace FaceRecognition.Server.Engine
{
    public static class FaceEngine
    {
        /// <summary>The version of the indices this engine gives (FaceCompressedIndex.Version).</summary>
        public const byte IndexVersion = 1;

        private const int PictureSize = 32;
        private const int IndexSide = 16;
        private const int ContrastWithBorder = 24;

        /// <summary>The face on the photo (an image file) with its place relative to the photo's size; null when there is none.</summary>
        public static FaceData FindFace(byte[] photo)
        {
            return FindFace(ReadGrey(photo));
        }

        /// <summary>The face on a video frame (BGR rows of stride bytes) with its place relative to the frame's size; null when there is none.</summary>
        public static FaceData FindFace(byte[] bgr, int width, int height, int stride)
        {
            using (var frame = new Bitmap(width, height, PixelFormat.Format24bppRgb))
            {
                BitmapData pixels = frame.LockBits(new Rectangle(0, 0, width, height), ImageLockMode.WriteOnly, PixelFormat.Format24bppRgb);
                for (int y = 0; y < height; y++)
                {
                    Marshal.Copy(bgr, y * stride, pixels.Scan0 + y * pixels.Stride, width * 3);
                }
                frame.UnlockBits(pixels);
                return FindFace(ReadGrey(frame));
            }
        }

        private static FaceData FindFace(int[,] grey)
        {
            if (grey == null)
            {
                return null;
            }

            double border = 0;
            for (int i = 0; i < PictureSize; i++)
            {
                border += grey[0, i] + grey[PictureSize - 1, i] + grey[i, 0] + grey[i, PictureSize - 1];
            }
            border /= 4 * PictureSize;

            int left = PictureSize, top = PictureSize, right = -1, bottom = -1;
            for (int y = 0; y < PictureSize; y++)
            {
                for (int x = 0; x < PictureSize; x++)
                {
                    if (Math.Abs(grey[y, x] - border) > ContrastWithBorder)
                    {
                        left = Math.Min(left, x);
                        top = Math.Min(top, y);
                        right = Math.Max(right, x);
                        bottom = Math.Max(bottom, y);
                    }
                }
            }
            if (right < 0)
            {
                return null;
            }

            byte[] index = Index(grey, left, top, right - left + 1, bottom - top + 1);
            return index == null ? null : new FaceData
            {
                FaceLeft = (double)left / PictureSize,
                FaceTop = (double)top / PictureSize,
                FaceWidth = (double)(right - left + 1) / PictureSize,
                FaceHeight = (double)(bottom - top + 1) / PictureSize,
                Index = index
            };
        }

        /// <summary>How alike two faces are, from 0 (not at all) to 1 (the same face).</summary>
        public static double GetSimilarity(byte[] first, byte[] second)
        {
            if (first == null || second == null || first.Length != second.Length)
            {
                return 0;
            }

            double product = 0, firstNorm = 0, secondNorm = 0;
            for (int i = 0; i < first.Length; i++)
            {
                double a = (sbyte)first[i], b = (sbyte)second[i];
                product += a * b;
                firstNorm += a * a;
                secondNorm += b * b;
            }
            return firstNorm == 0 || secondNorm == 0 ? 0 : Math.Max(0, product / Math.Sqrt(firstNorm * secondNorm));
        }

        private static int[,] ReadGrey(byte[] photo)
        {
            try
            {
                using (var stream = new MemoryStream(photo))
                using (var image = Image.FromStream(stream))
                {
                    return ReadGrey(image);
                }
            }
            catch (ArgumentException)
            {
                return null;
            }
        }

        private static int[,] ReadGrey(Image image)
        {
            using (var small = new Bitmap(PictureSize, PictureSize))
            {
                using (Graphics graphics = Graphics.FromImage(small))
                {
                    graphics.InterpolationMode = InterpolationMode.HighQualityBilinear;
                    graphics.DrawImage(image, 0, 0, PictureSize, PictureSize);
                }

                var grey = new int[PictureSize, PictureSize];
                for (int y = 0; y < PictureSize; y++)
                {
                    for (int x = 0; x < PictureSize; x++)
                    {
                        Color color = small.GetPixel(x, y);
                        grey[y, x] = (color.R * 299 + color.G * 587 + color.B * 114) / 1000;
                    }
                }
                return grey;
            }
        }

        private static byte[] Index(int[,] grey, int left, int top, int width, int height)
        {
            var values = new double[IndexSide * IndexSide];
            for (int y = 0; y < IndexSide; y++)
            {
                for (int x = 0; x < IndexSide; x++)
                {
                    values[y * IndexSide + x] = grey[top + y * height / IndexSide, left + x * width / IndexSide];
                }
            }

            double mean = 0;
            foreach (double value in values)
            {
                mean += value;
            }
            mean /= values.Length;
            double largest = 0;
            for (int i = 0; i < values.Length; i++)
            {
                values[i] -= mean;
                largest = Math.Max(largest, Math.Abs(values[i]));
            }
            if (largest == 0)
            {
                return null;
            }

            var index = new byte[values.Length];
            for (int i = 0; i < values.Length; i++)
            {
                index[i] = (byte)(sbyte)Math.Round(values[i] / largest * 127);
            }
            return index;
        }
    }
}
