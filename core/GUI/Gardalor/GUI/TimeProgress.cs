using System;
using System.Globalization;
using System.Windows;
using System.Windows.Media;

namespace Gardalor.GUI
{
    /// <summary>
    /// A time line from Init's start to its end with the part SetProgress names filled in, and the
    /// two ends written in DateTimeFormat.
    /// </summary>
    public class TimeProgress : FrameworkElement
    {
        private DateTime _start;
        private DateTime _end;
        private DateTime? _progressFrom;
        private DateTime? _progressTo;

        public string DateTimeFormat { get; set; } = "g";

        public Brush FillBrush { get; set; } = Brushes.SteelBlue;

        public void Init(DateTime start, DateTime end)
        {
            _start = start;
            _end = end;
            InvalidateVisual();
        }

        public void SetProgress(DateTime from, DateTime to)
        {
            _progressFrom = from;
            _progressTo = to;
            InvalidateVisual();
        }

        /// <summary>Where the time falls on the line, from 0 (start) to 1 (end).</summary>
        public double GetPosition(DateTime time)
        {
            var total = (_end - _start).Ticks;
            if (total <= 0)
            {
                return 0;
            }
            return Math.Max(0, Math.Min(1, (double)(time - _start).Ticks / total));
        }

        protected override void OnRender(DrawingContext drawingContext)
        {
            var width = ActualWidth;
            var height = ActualHeight;
            drawingContext.DrawRectangle(Brushes.LightGray, null, new Rect(0, 0, width, height));
            if (_progressFrom.HasValue && _progressTo.HasValue)
            {
                var left = GetPosition(_progressFrom.Value) * width;
                var right = GetPosition(_progressTo.Value) * width;
                drawingContext.DrawRectangle(FillBrush, null, new Rect(left, 0, Math.Max(0, right - left), height));
            }
            var typeface = new Typeface("Segoe UI");
            var pixelsPerDip = VisualTreeHelper.GetDpi(this).PixelsPerDip;
            var startText = new FormattedText(_start.ToString(DateTimeFormat, CultureInfo.CurrentCulture), CultureInfo.CurrentCulture,
                FlowDirection.LeftToRight, typeface, 10, Brushes.Black, pixelsPerDip);
            var endText = new FormattedText(_end.ToString(DateTimeFormat, CultureInfo.CurrentCulture), CultureInfo.CurrentCulture,
                FlowDirection.LeftToRight, typeface, 10, Brushes.Black, pixelsPerDip);
            drawingContext.DrawText(startText, new Point(2, 0));
            drawingContext.DrawText(endText, new Point(Math.Max(0, width - endText.Width - 2), 0));
        }
    }
}
