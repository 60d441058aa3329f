/*
 * Builds one-byte-per-pixel masks from background-analysis results and turns them into images or
 * log lines. BuildHitMask paints a threshold-sized box around every hit inside each zone.
 * BuildDifferenceBuffer stores the per-pixel brightness difference between two backgrounds.
 * ConstructBitmap and SaveMask render a packed buffer of known width and height as a bitmap.
 * LogGraphChanges stands apart: it compares the totals of two count series and appends a line when
 * they differ.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows;
using Analysis.Bricks;
using QueueCounter.Common;
using PixelFormat = System.Drawing.Imaging.PixelFormat;

class ForegroundMaskBuilder
{
    /// <summary>
    /// The output holds one byte per background pixel, either 0 or 255. Each zone is scaled by the
    /// background width and height before its rows and columns are walked.
    /// </summary>
    private byte[] BuildHitMask(SafeBackgroundResult result, Rect Trsh, List<DetectZoneDef> zones)
    {
        SafeImage bg = result.Background;

        int bgwidth = bg.Width;
        int bgheigth = bg.Height;

        byte[] resbuff = new byte[bgwidth * bgheigth];

        // Half-sizes of the threshold rectangle set the box painted around each hit. A 6x4
        // rectangle gives radii 3 and 2, so each hit marks a 7x5 block.
        var xHitRad = (byte)Trsh.Width / 2;
        var yHitRad = (byte)Trsh.Height / 2;

        for (int x = 0; x < zones.Count; x++)
        {
            var curZone = zones[x].Zone;
            curZone.Scale(bgwidth, bgheigth);
            int rowOffset = (int)curZone.X;

            for (int y = (int)curZone.Y; y < curZone.Bottom; y++)
            {
                // roff walks the result in step with i, one entry per pixel, starting at the
                // zone's left edge in row y.
                int roff = rowOffset + y * bgwidth;

                for (int i = (int)curZone.X; i < curZone.Right; i++)
                {
                    if (result[roff] > 0)
                    {
                        for (int yAx = y - yHitRad; yAx <= y + yHitRad; yAx++)
                            for (int xAx = i - xHitRad; xAx <= i + xHitRad; xAx++)
                            {
                                // Boxes near the border are clipped rather than shifted, so hits
                                // at the edge paint smaller blocks.
                                if (xAx >= 0 && xAx < bgwidth && yAx >= 0 && yAx < bgheigth)
                                    resbuff[yAx * bgwidth + xAx] = 255;
                            }
                    }

                    roff++;
                }
            }
        }

        return resbuff;
    }

    /// <summary>
    /// Rows are copied one at a time because bitmap rows are padded to Stride bytes while the
    /// buffer is packed. At width 10 the stride is 12, so the destination advances 12 bytes per row
    /// and the source 10.
    /// </summary>
    private static Bitmap ConstructBitmap(byte[] buff, int bufOrigWidth, int bufHeight)
    {
        int actW = bufOrigWidth;
        int actH = bufHeight;

        int w = actW;
        int h = actH;

        // create an indexed Bitmap

        Bitmap image = new Bitmap(w, h, PixelFormat.Format8bppIndexed);
        Rectangle area = new Rectangle(0, 0, w, h);
        BitmapData data = image.LockBits(area, ImageLockMode.WriteOnly,
            PixelFormat.Format8bppIndexed);

        // copy buffer to Bitmap

        int rowSize = w; // bytes
        int stride = data.Stride; // bytes
        int offset = 0;
        IntPtr addr = data.Scan0;

        for (int i = 0; i < h; ++i)
        {
            Marshal.Copy(buff, offset, addr, rowSize);
            addr += stride;
            offset += bufOrigWidth;
        }

        // The bits must be unlocked before the bitmap is returned and drawn or saved.
        image.UnlockBits(data);

        return image;
    }

    /// <summary>
    /// Both backgrounds are read with the first one's stride and size, so they must share that
    /// layout. Each three-byte pixel is averaged into one brightness value.
    /// </summary>
    private byte[] BuildDifferenceBuffer(SafeBackgroundResult result, SafeBackgroundResult oldResult)
    {
        SafeImage bg = result.Background;
        SafeImage oldbg = oldResult.Background;

        byte[] resbuff = new byte[bg.Width * bg.Height];

        for (int y = 0; y < bg.Height; y++)
        {
            int rowOffset = y * bg.Stride;
            for (int x = 0; x < bg.Width; x++)
            {
                // A pixel (30,60,90) averages to 60. Against an old pixel (10,20,30) averaging 20,
                // the stored difference is 40.
                int avg = (bg[rowOffset] + bg[rowOffset + 1] + bg[rowOffset + 2]) / 3;
                int oldAvg = (oldbg[rowOffset] + oldbg[rowOffset + 1] + oldbg[rowOffset + 2]) / 3;

                resbuff[y * bg.Width + x] = (byte)Math.Abs(avg - oldAvg);

                rowOffset += 3;
            }
        }

        return resbuff;
    }

    /// <summary>
    /// Every nonzero mask byte becomes a crimson pixel; zero bytes leave that pixel as created.
    /// </summary>
    private void SaveMask(int bufwidth, int bufheight, byte[] resbuff, string outputName)
    {
        {
            Bitmap img = new Bitmap(bufwidth, bufheight);
            for (int y = 0; y < bufheight; y++)
            {
                for (int x = 0; x < bufwidth; x++)
                {
                    if (resbuff[y * bufwidth + x] > 0)
                        img.SetPixel(x, y, System.Drawing.Color.Crimson);
                }
            }

            img.Save(outputName);
        }
    }

    /// <summary>
    /// Sums both series, then copies the current values into the older list so the next call
    /// compares against these. The loop runs over the older list's count, so the current list needs
    /// at least that many items.
    /// </summary>
    private void LogGraphChanges(IList<int> _SP_GraphData2, IReadOnlyList<int> _SP_GraphData, DateTime startTime)
    {
        int sum1 = 0, sum2 = 0;
        for (int x = 0; x < _SP_GraphData2.Count; x++)
        {
            sum1 += _SP_GraphData[x];
            sum2 += _SP_GraphData2[x];

            _SP_GraphData2[x] = _SP_GraphData[x];
        }

        var dtfNow = DateTime.Now;
        var timer = (int)(dtfNow - startTime).TotalSeconds;

        // The two appended lines carry the new total, first with the seconds elapsed since
        // startTime and then with the 12-hour clock time.
        if (sum2 != sum1)
        {
            File.AppendAllText("c:\\temp\\1\\data.txt", $"{timer}\t{sum1}\n");
            File.AppendAllText("c:\\temp\\1\\data.txt", $"{dtfNow.ToString("hh:mm:ss")}\t{sum1}\n");
        }
    }
}
