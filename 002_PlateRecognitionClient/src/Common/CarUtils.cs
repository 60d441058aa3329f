/*
 * Helpers for the plate client: mapping channels to the two analyst plugins, turning a direction
 * code into localized text, and drawing or cutting out the area around a recognized plate.
 * GetPluginChannels scans every channel under the root security object and keeps those with the
 * analyst attached. GetPluginIdByChannel and GetAllowedPluginChannels build on it. GetPlateImage
 * and DrawRectangle both compute the plate area with GetPlateRecognitionAreaRect, so the padded
 * box is the same on screen and in the saved crop.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using System.IO;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using Gardalor;
using Gardalor.GUI;
using AutoVPRSPlugin;
using GUISDK.Helpers;
using GUISDK.Themes;
using Localization;
using PlateRecognition.Common;

namespace PlateRecognition.Client.Common
{
    static class CarUtils
    {
        /// <summary>
        /// The two analyst plugin ids that the remote provider constructor accepts.
        /// </summary>
        static public Guid AnalystVitId = new Guid("B102C212-4E53-3BA0-83A3-E761274BCBA9");
        static public Guid AnalystAutoMarshalId = new Guid("5E779E1C-6AC9-4561-A004-1F4B11760B31");

        /// <summary>
        /// Any channel not attached to the Vit analyst maps to the AutoMarshal id, including a
        /// channel attached to neither.
        /// </summary>
        public static Guid GetPluginIdByChannel(ISecObjectDescription rootSecObj, Guid channelId)
        {
            var channels = GetPluginChannels(rootSecObj, AnalystVitId);
            if (!channels.Contains(channelId))
            {
                return AnalystAutoMarshalId;
            }
            return AnalystVitId;
        }

        /// <summary>
        /// 0 is unknown, -1 is outgoing and 1 is incoming; any other value gives an empty string.
        /// </summary>
        public static string GetDirectionStr(int direction)
        {
            if (direction == 0)
            {
                return Strings.AutoVPRSPlugin.Reports.DirectionUnknown;
            }
            else if (direction == -1)
            {
                return Strings.AutoVPRSPlugin.Reports.DirectionOut;
            }
            else if (direction == 1)
            {
                return Strings.AutoVPRSPlugin.Reports.DirectionIn;
            }
            return "";
        }

        public static List<Guid> GetPluginChannels(ISecObjectDescription rootSecObj, Guid analystId)
        {
            var channels = rootSecObj.GetAllChildrenChannelDescriptions();
            var res = new List<Guid>();
            foreach (var channel in channels)
            {
                if (channel.AttachedAnalysts.Contains(analystId))
                {
                    var id = channel.Id;
                    res.Add(id);
                }
            }
            return res;
        }

        /// <summary>
        /// Vit channels come first, then AutoMarshal ones; a channel attached to both analysts
        /// appears twice.
        /// </summary>
        public static List<Guid> GetAllowedPluginChannels(ISecObjectDescription rootSecObj)
        {
            var vitChannels = GetPluginChannels(rootSecObj, AnalystVitId);
            var plateChannels = GetPluginChannels(rootSecObj, AnalystAutoMarshalId);

            var channels = new List<Guid>();
            channels.AddRange(vitChannels);
            channels.AddRange(plateChannels);
            return channels;
        }

        /// <summary>
        /// Draws the localized no-data text in white, centered, in a 14-pixel font on a new bitmap
        /// whose pixels start fully transparent, then wraps it as a WPF BitmapFrame.
        /// </summary>
        public static BitmapFrame GenerateNoDataImageTemplate(int width, int height)
        {
            var bitmap = new Bitmap(width, height);

            using (var g = Graphics.FromImage(bitmap))
            {
                var rectlast = new System.Drawing.Rectangle(0, 0, width, height);
                g.SmoothingMode = SmoothingMode.AntiAlias;
                g.InterpolationMode = InterpolationMode.HighQualityBicubic;
                g.PixelOffsetMode = PixelOffsetMode.HighQuality;
                g.TextRenderingHint = TextRenderingHint.AntiAliasGridFit;
                var format = new StringFormat { Alignment = StringAlignment.Center, LineAlignment = StringAlignment.Center };
                var font = new Font(GUISDK.Themes.StyleDictionary.RegularFontFamily.ToString(), 14, System.Drawing.GraphicsUnit.Pixel);
                g.DrawString(Strings.GUI.VideoFrameViewer.NoData, font, System.Drawing.Brushes.White, rectlast, format);
                g.Flush();
            }

            return BitmapFrame.Create(BitmapImageUtils.BitmapSourceFromBitmap(bitmap));
        }

        /// <summary>
        /// Renders the element, then cuts out the padded plate area as a JPEG-backed image. Any
        /// failure, such as a crop that falls outside the rendered bounds, is logged and yields
        /// null.
        /// </summary>
        public static BitmapImage GetPlateImage(FrameworkElement frameworkElement, PlateRecognizedEvent plateEvent)
        {
            BitmapImage bi = null;
            try
            {
                var screenshot = GetScreenshotImage(frameworkElement);
                var rect = GetPlateRecognitionAreaRect(frameworkElement.ActualWidth, frameworkElement.ActualHeight, frameworkElement.Margin, plateEvent);
                bi = GetCroppedImage(screenshot, rect);
            }
            catch (Exception ex)
            {
                PlateRecognitionCommon.Logger.LogException(ex, "Failed to take off the screenshot");
            }
            return bi;
        }

        public static void DrawRectangle(IDrawingPanel drawingPanel, PlateRecognizedEvent plateEvent, DrawingVisual drawingVisual)
        {
            // The drawing panel has no margin, so an empty Thickness is passed.
            var rect = GetPlateRecognitionAreaRect(drawingPanel.PanelWidth, drawingPanel.PanelHeight, new Thickness(), plateEvent);
            var pen = new System.Windows.Media.Pen(System.Windows.Media.Brushes.OrangeRed, 3);
            using (var loDrawingContext = drawingVisual.RenderOpen())
            {
                // The visual is added to the panel only while it has no visual parent. A reused
                // visual is therefore attached once, and each later call just redraws it,
                // replacing its previous rectangle.
                var p = AncestorHelper.FindVisualParent<UIElement>(drawingVisual);
                if (p == null)
                {
                    drawingPanel.AddVisual(drawingVisual);
                }
                loDrawingContext.DrawRectangle(null, pen, rect);
            }
        }

        /// <summary>
        /// Treats L, T, R and B as fractions of the frame and pads the box by 10 units on each
        /// side. Example: L=0.25 and R=0.5 on an 800-wide frame with no margin give X=190 and
        /// Width=220. A negative X or Y is clamped to 0 without shrinking the width or height.
        /// </summary>
        private static Rect GetPlateRecognitionAreaRect(double frameWidth, double frameHeight, Thickness margin, PlateRecognizedEvent plateEvent)
        {
            var rect = new Rect
            {
                X = plateEvent.L*frameWidth - 10 + margin.Left,
                Y = plateEvent.T*frameHeight - 10 + margin.Top,
                Width = (plateEvent.R - plateEvent.L)*frameWidth + 20,
                Height = (plateEvent.B - plateEvent.T)*frameHeight + 20
            };

            if (rect.X < 0)
            {
                rect.X = 0;
            }
            if (rect.Y < 0)
            {
                rect.Y = 0;
            }
            return rect;
        }

        private static RenderTargetBitmap GetScreenshotImage(FrameworkElement frameworkElement)
        {
            if (frameworkElement == null) return null;
            // The width includes the left margin because the crop's X is shifted by it; rendering
            // is at 96 dpi.
            var rtb = new RenderTargetBitmap((int)(frameworkElement.ActualWidth + frameworkElement.Margin.Left), (int)(frameworkElement.ActualHeight), 96, 96, PixelFormats.Pbgra32);
            rtb.Render(frameworkElement);
            return rtb;
        }

        private static BitmapImage GetCroppedImage(RenderTargetBitmap fullImage, Rect rect)
        {
            // Fractional coordinates and sizes are truncated toward zero.
            var rectIn = new Int32Rect((int)rect.X, (int)rect.Y, (int)rect.Width, (int)rect.Height);
            var cb = new CroppedBitmap(fullImage, rectIn);
            var encoder = new JpegBitmapEncoder();
            encoder.Frames.Add(BitmapFrame.Create(cb));
            var ms = new MemoryStream();
            encoder.Save(ms);
            // Rewinds the stream the encoder just wrote, so BitmapImage decodes from the start
            // rather than from the end.
            ms.Seek(0, 0);
            var bi = new BitmapImage();
            bi.BeginInit();
            bi.StreamSource = ms;
            bi.EndInit();
            return bi;
        }
    }
}
