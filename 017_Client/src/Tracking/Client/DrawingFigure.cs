using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Shapes;

namespace Tracking.Client
{
    /// <summary>
    /// A figure of an alert zone drawn on a canvas over the video, in frame-relative points (0..1); the
    /// user drags its corners, and ShapeChanged tells when a drag ends.
    /// </summary>
    internal abstract class DrawingFigure
    {
        private const double HandleSize = 10;

        private readonly Canvas _canvas;
        private readonly List<UIElement> _elements = new List<UIElement>();
        private List<Point> _points = new List<Point>();
        private int _draggedIndex = -1;

        protected DrawingFigure(Canvas canvas)
        {
            _canvas = canvas;
            _canvas.MouseMove += OnMouseMove;
            _canvas.MouseLeftButtonUp += OnMouseLeftButtonUp;
            _canvas.SizeChanged += OnSizeChanged;
        }

        public event EventHandler ShapeChanged;

        public List<Point> Points
        {
            get { return new List<Point>(_points); }
            set
            {
                _points = new List<Point>(value);
                Redraw();
            }
        }

        /// <summary>
        /// Takes the figure off the canvas and stops following the mouse.
        /// </summary>
        public void Unload()
        {
            _canvas.MouseMove -= OnMouseMove;
            _canvas.MouseLeftButtonUp -= OnMouseLeftButtonUp;
            _canvas.SizeChanged -= OnSizeChanged;
            RemoveElements();
        }

        /// <summary>
        /// The shapes of the figure for its corners in canvas pixels.
        /// </summary>
        protected abstract IEnumerable<UIElement> CreateShapes(IList<Point> corners);

        protected void Redraw()
        {
            RemoveElements();
            var corners = _points.Select(p => new Point(p.X * _canvas.ActualWidth, p.Y * _canvas.ActualHeight)).ToList();
            _elements.AddRange(CreateShapes(corners));
            for (int i = 0; i < corners.Count; i++)
                _elements.Add(CreateHandle(corners[i], i));

            foreach (var element in _elements)
                _canvas.Children.Add(element);
        }

        private UIElement CreateHandle(Point corner, int index)
        {
            var handle = new Ellipse { Width = HandleSize, Height = HandleSize, Fill = Brushes.White, Stroke = Brushes.Black, Cursor = Cursors.Hand };
            Canvas.SetLeft(handle, corner.X - HandleSize / 2);
            Canvas.SetTop(handle, corner.Y - HandleSize / 2);
            handle.MouseLeftButtonDown += (sender, args) =>
            {
                _draggedIndex = index;
                _canvas.CaptureMouse();
                args.Handled = true;
            };
            return handle;
        }

        private void OnMouseMove(object sender, MouseEventArgs e)
        {
            if (_draggedIndex < 0 || _canvas.ActualWidth <= 0 || _canvas.ActualHeight <= 0)
                return;

            Point position = e.GetPosition(_canvas);
            _points[_draggedIndex] = new Point(Math.Min(Math.Max(position.X / _canvas.ActualWidth, 0), 1),
                Math.Min(Math.Max(position.Y / _canvas.ActualHeight, 0), 1));
            Redraw();
        }

        private void OnMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            if (_draggedIndex < 0)
                return;

            _draggedIndex = -1;
            _canvas.ReleaseMouseCapture();
            ShapeChanged?.Invoke(this, EventArgs.Empty);
        }

        private void OnSizeChanged(object sender, SizeChangedEventArgs e)
        {
            Redraw();
        }

        private void RemoveElements()
        {
            foreach (var element in _elements)
                _canvas.Children.Remove(element);
            _elements.Clear();
        }
    }
}
