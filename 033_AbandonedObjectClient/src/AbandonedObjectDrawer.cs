/*
 * Renders detection results and scene-line rectangles into a WPF DrawingVisual, and converts
 * relative regions to panel pixels. SetParams stores the visual, panel, preview flag and canvas
 * that the other methods read, so it has to be called first. Both draw methods take rectangles in
 * relative coordinates, scale them by the panel's current width and height, and skip invalid ones.
 * They write through RenderOpen, which replaces whatever the visual held before, so the latest
 * draw call determines what is shown. CorrectionRoiRect scales and clamps one relative rectangle,
 * then shifts it to where the panel sits inside a larger canvas.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using Gardalor.GUI;
using GUISDK.Themes;
using Localization;
using AbandonedObject.Common;

namespace AbandonedObject.Client
{
    /// <summary>
    /// Отрисовка объектов детекта
    /// </summary>
    class AbandonedObjectDrawer
    {
        /// <summary>
        /// Its GetLineWidth result sets the label font size and the label spacing, and its
        /// CheckPanelWidth result decides whether labels are drawn at all.
        /// </summary>
        private readonly ObjectDrawerHelper _objectDrawerHelper;
        private IDrawingPanel _panel;
        private DrawingVisual _visual;
        /// <summary>
        /// When true, DrawAbandonedObjects draws frames but no name-and-time labels.
        /// </summary>
        private bool _isPreview;
        /// <summary>
        /// Only CorrectionRoiRect reads it, comparing its actual size with the panel size to find
        /// the offset.
        /// </summary>
        private Canvas _objectCanvas;

        public AbandonedObjectDrawer()
        {
            _objectDrawerHelper = new ObjectDrawerHelper();
        }

        /// <summary>
        /// Установить параметры
        /// </summary>
        /// <param name="visual"></param>
        /// <param name="panel"></param>
        /// <param name="isPreview"></param>
        /// <param name="canvas"></param>
        public void SetParams(DrawingVisual visual, IDrawingPanel panel, bool isPreview,
            Canvas canvas)
        {
            // Nothing is validated here; a null panel or visual is only noticed when a draw method
            // dereferences it.
            _visual = visual;
            _panel = panel;
            _isPreview = isPreview;
            _objectCanvas = canvas;
        }

        /// <summary>
        /// Отрисовать детект
        /// </summary>
        /// <param name="abandonedObjects"></param>
        public void DrawAbandonedObjects(List<AbandonedObjectPositionData> abandonedObjects)
        {
            // Read on every call so that rectangles follow panel resizes; a relative X of 0.25 on
            // an 800-pixel-wide panel becomes x = 200.
            var width = _panel.PanelWidth;
            var height = _panel.PanelHeight;
            var lineWidth = _objectDrawerHelper.GetLineWidth(width);
            // Opening the context discards the visual's previous content, including scene lines
            // drawn by DrawSceneLines; disposing it at the end of the block commits the new
            // drawing.
            using (var dc = _visual.RenderOpen())
            {
                // Yellow 1-pixel frames mark objects in Detected state, and red 3-pixel frames
                // mark Abandoned ones.
                var boundingBrush = new SolidColorBrush(Colors.Yellow);
                var boundingPen = new Pen(boundingBrush, 1);
                var alarmBrush = new SolidColorBrush(Colors.Red);
                var alarmPen = new Pen(alarmBrush, 3);
                var typeface
                    = new Typeface(StyleDictionary.RegularFontFamily.Source);
                foreach (var item in abandonedObjects)
                {
                    // Entries with a negative origin or a zero or negative size are skipped
                    // silently, so a non-empty list can still draw nothing.
                    if (item.Position.X >= 0
                        && item.Position.Y >= 0
                        && item.Position.Width > 0
                        && item.Position.Height > 0)
                    {
                        var rectangle
                            = new Rect(item.Position.X * width, item.Position.Y * height,
                                item.Position.Width * width,
                                item.Position.Height * height);
                        // The label goes above the frame when there is room, otherwise at its
                        // bottom edge. With lineWidth 10 and Top 25, 25 - 20 - 10 = -5, so the
                        // label moves to Bottom.
                        var yTextPosition
                            = rectangle.Top - (lineWidth * 2) - 10 > 0
                                ? rectangle.Top - (lineWidth * 2) - 10
                                : rectangle.Bottom;
                        var textPosition
                            = new Point(rectangle.Left, yTextPosition);
                        var detectedText
                            = new FormattedText("",
                                CultureInfo.CurrentCulture, FlowDirection.LeftToRight,
                                typeface,
                                Math.Round(lineWidth), boundingBrush);
                        // Detected and Abandoned are exclusive here; any other state draws no
                        // frame, but it can still get a label below.
                        if (item.State == AbandonedObjectState.Detected)
                        {
                            dc.DrawRectangle(null, boundingPen, rectangle);

                            detectedText
                                = new FormattedText("",
                                    CultureInfo.CurrentCulture, FlowDirection.LeftToRight,
                                    typeface,
                                    Math.Round(lineWidth), boundingBrush);
                        }

                        if (item.State == AbandonedObjectState.Abandoned)
                        {
                            // A dark backdrop whose alpha is StyleDictionary.ComponentOpacity
                            // scaled to a byte, drawn at the label position before the red frame.
                            var transparentBrush = new SolidColorBrush(
                                Color.FromArgb((byte)(StyleDictionary.ComponentOpacity * 255),
                                    0, 0, 0));
                            var transparentPen = new Pen(transparentBrush, 0);

                            var secondSize
                                = new Size(detectedText.Width + 2,
                                    detectedText.Height + 2);
                            var secondRect
                                = new Rect(textPosition, secondSize);
                            dc.DrawRoundedRectangle(transparentBrush, transparentPen,
                                secondRect, 3, 3);
                            dc.DrawRectangle(null, alarmPen, rectangle);
                        }

                        // Labels are drawn for every valid item regardless of state, except in
                        // preview or when the helper rejects the panel width.
                        if (!_isPreview && _objectDrawerHelper.CheckPanelWidth(width))
                        {
                            var detectedTextStr
                                = Strings.Plugins.AbandonedObject.AbandonedObjectVis;
                            // AppearanceTime is converted to local time and shown as 24-hour hours
                            // and minutes, for example 14:05.
                            var detectedTimeStr
                                = item.AppearanceTime.ToLocalTime().ToString("HH:mm");
                            detectedText
                                = new FormattedText(
                                    detectedTextStr + " " + detectedTimeStr,
                                    CultureInfo.CurrentCulture,
                                    FlowDirection.LeftToRight,
                                    typeface,
                                    Math.Round(lineWidth), alarmBrush);

                            dc.DrawText(detectedText, textPosition);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Нарисовать области сцены
        /// </summary>
        /// <param name="lineRects"></param>
        public void DrawSceneLines(List<Rect> lineRects)
        {
            // While not connected, the method returns before RenderOpen, so the visual keeps
            // whatever it showed before.
            if (!McBrirarelHelper.IsConnected())
            {
                return;
            }

            var width = _panel.PanelWidth;
            var height = _panel.PanelHeight;
            var lineWidth = _objectDrawerHelper.GetLineWidth(width);
            using (var dc = _visual.RenderOpen())
            {
                var boundingBrush = new SolidColorBrush(Colors.Blue);
                var boundingPen = new Pen(boundingBrush, 2);
                var typeface
                    = new Typeface(StyleDictionary.RegularFontFamily.Source);
                foreach (var item in lineRects)
                {
                    // Same validity filter as for detections: negative origins and empty sizes are
                    // skipped.
                    if (item.X >= 0
                        && item.Y >= 0
                        && item.Width > 0
                        && item.Height > 0)
                    {
                        var rectangle
                            = new Rect(item.X * width, item.Y * height, item.Width * width,
                                item.Height * height);
                        // Uses a smaller margin than for detections: with lineWidth 10 and Top 15,
                        // 15 - 10 - 2 = 3 > 0, so the label sits at y = 3.
                        var yTextPosition
                            = rectangle.Top - lineWidth - 2 > 0
                                ? rectangle.Top - lineWidth - 2
                                : rectangle.Bottom;
                        var textPosition
                            = new Point(rectangle.Left, yTextPosition);
                        var detectedText
                            = new FormattedText("",
                                CultureInfo.CurrentCulture, FlowDirection.LeftToRight,
                                typeface,
                                Math.Round(lineWidth), boundingBrush);
                        // Every valid rectangle gets a 2-pixel blue frame; the text step depends
                        // on the helper's width check.
                        dc.DrawRectangle(null, boundingPen, rectangle);

                        if (_objectDrawerHelper.CheckPanelWidth(width))
                        {
                            dc.DrawText(detectedText, textPosition);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Подстроить обнаруженную область под размер панели
        /// </summary>
        /// <param name="roiRect"></param>
        /// <returns></returns>
        public Rect CorrectionRoiRect(Rect roiRect)
        {
            // The origin is scaled to pixels and floored at 0. The size is scaled and capped at
            // the full panel size independently of the origin, so x + width can still exceed the
            // panel.
            double x = roiRect.X * _panel.PanelWidth > 0
                ? roiRect.X * _panel.PanelWidth
                : 0;
            double y = roiRect.Y * _panel.PanelHeight > 0
                ? roiRect.Y * _panel.PanelHeight
                : 0;
            var width = roiRect.Width * _panel.PanelWidth < _panel.PanelWidth
                ? roiRect.Width * _panel.PanelWidth
                : _panel.PanelWidth;
            var height = roiRect.Height * _panel.PanelHeight < _panel.PanelHeight
                ? roiRect.Height * _panel.PanelHeight
                : _panel.PanelHeight;

            if (_objectCanvas.ActualWidth > _panel.PanelWidth)
            {
                // The cast applies to the difference before halving, so integer division drops the
                // odd pixel: a canvas of 805 and a panel of 800 give 5 / 2 = 2. The shift is half
                // the spare space, which matches a panel centred in the canvas.
                var difference
                    = (int)(_objectCanvas.ActualWidth - _panel.PanelWidth) / 2;
                x += difference;
            }

            if (_objectCanvas.ActualHeight > _panel.PanelHeight)
            {
                var difference
                    = (int)(_objectCanvas.ActualHeight - _panel.PanelHeight) / 2;
                y += difference;
            }

            return new Rect(x, y, width, height);
        }
    }
}
