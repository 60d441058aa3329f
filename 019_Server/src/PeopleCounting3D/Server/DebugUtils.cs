/*
 * Turns depth maps into 24-bit images for debug display, and can zero depth readings above a
 * height limit in place.
 */
using System;
using Gardalor;
using PeopleCounting3D.Common;

namespace PeopleCounting3D.Server
{
    internal sealed class DebugUtils
    {
        public static ImageData DepthMapToRawImage(DepthMap map)
        {
            var myImgData = new ImageData
            {
                Size = new System.Drawing.Size(map.Width, map.Height),
                Stride = map.Width * 3,
                BitPerPixel = 24,
                Data = new byte[map.Width * map.Height * 3],
                Timestamp = DateTime.UtcNow
            };

            int count = map.Width * map.Height;
            for (int i = 0, j = 0; i < count; ++i, j += 3)
            {
                // Scaled by a tenth; values outside 0..765, and zero, both become 765, which the
                // inversion below turns into black.
                int v10 = (int)(map.Data[i] / 10.0f);

                if (v10 > 765 || v10 < 0)
                {
                    v10 = 0;
                }

                if (v10 == 0)
                {
                    v10 = 765;
                }

                // Nearer readings become brighter: 2000 gives 200, then 565, spread as bytes 255,
                // 255, 55 across the three channels, each channel filling only after the previous
                // one saturates.
                v10 = 765 - v10;

                myImgData.Data[j] = (byte)Math.Min(v10, 255);
                myImgData.Data[j + 1] = (byte)Math.Max(Math.Min(v10 - 255, 255), 0);
                myImgData.Data[j + 2] = (byte)Math.Max(Math.Min(v10 - 510, 255), 0);
            }

            return myImgData;
        }

        public static void FilterDepthMap(DepthMap map, short filterHeight)
        {
            for (int i = 0; i < map.Data.Length; i++)
            {
                // Readings above the limit are set to 0, which DepthMapToRawImage draws as black.
                if (map.Data[i] > filterHeight)
                {
                    map.Data[i] = 0;
                }
            }
        }
    }
}
