using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Shapes;

namespace GUISDK.Plugins
{
    /// <summary>
    /// A rectangle the user drags over a channel's live video; RelativeRect gives it in parts of the
    /// frame (0 to 1 on each axis).
    /// </summary>
    public class RegionSelector : Grid, IDisposable
    {
        private readonly Canvas _canvas = new Canvas { Background = Brushes.Transparent };
        private readonly Rectangle _rectangle = new Rectangle { Stroke = Brushes.Orange, StrokeThickness = 2 };
        private Point _start;

        public RegionSelector()
        {
            RtVideoViewerControl = new ContentControl();
            if (VideoViewerFactory != null)
            {
                RtVideoViewerControl.Content = VideoViewerFactory();
            }

            Children.Add(RtVideoViewerControl);
            Children.Add(_canvas);
            _canvas.Children.Add(_rectangle);
            _canvas.MouseLeftButtonDown += (sender, e) => _start = e.GetPosition(_canvas);
            _canvas.MouseMove += OnMouseMove;
        }

        /// <summary>
        /// Makes the live viewer the selector shows; the program's GUI sets it at its start.
        /// </summary>
        public static Func<UIElement> VideoViewerFactory { get; set; }

        /// <summary>The control holding the live viewer.</summary>
        public ContentControl RtVideoViewerControl { get; }

        public Guid ChannelId { get; private set; }

        public Rect RelativeRect
        {
            get
            {
                if (Width <= 0 || Height <= 0 || double.IsNaN(Width) || double.IsNaN(Height))
                {
                    return Rect.Empty;
                }

                return new Rect(Canvas.GetLeft(_rectangle) / Width, Canvas.GetTop(_rectangle) / Height,
                    _rectangle.Width / Width, _rectangle.Height / Height);
            }
        }

        public void Initialize(Guid channelId, int width, int height, Rect relativeRect)
        {
            ChannelId = channelId;
            Width = width;
            Height = height;
            if (!relativeRect.IsEmpty)
            {
                SetRect(relativeRect.X, relativeRect.Y, relativeRect.Width, relativeRect.Height);
            }
        }

        /// <summary>Places the rectangle, given in parts of the frame.</summary>
        public void SetRect(double x, double y, double width, double height)
        {
            if (double.IsInfinity(x) || double.IsInfinity(width) || double.IsNaN(Width) || double.IsNaN(Height))
            {
                return;
            }

            Canvas.SetLeft(_rectangle, x * Width);
            Canvas.SetTop(_rectangle, y * Height);
            _rectangle.Width = width * Width;
            _rectangle.Height = height * Height;
        }

        public void Dispose()
        {
            (RtVideoViewerControl.Content as IDisposable)?.Dispose();
        }

        private void OnMouseMove(object sender, MouseEventArgs e)
        {
            if (e.LeftButton != MouseButtonState.Pressed)
            {
                return;
            }

            Point end = e.GetPosition(_canvas);
            Canvas.SetLeft(_rectangle, Math.Min(_start.X, end.X));
            Canvas.SetTop(_rectangle, Math.Min(_start.Y, end.Y));
            _rectangle.Width = Math.Abs(end.X - _start.X);
            _rectangle.Height = Math.Abs(end.Y - _start.Y);
        }
    }
}
