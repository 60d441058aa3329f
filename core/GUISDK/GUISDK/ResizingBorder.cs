using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Media;

namespace GUISDK
{
    /// <summary>
    /// A captioned rectangle on a canvas that the user moves by dragging it and resizes by its lower
    /// right corner, while it is active. Setting MainCanvas puts it on that canvas (null takes it off).
    /// </summary>
    public class ResizingBorder
    {
        private readonly Border _border;
        private readonly Thumb _corner = new Thumb { Width = 10, Height = 10, Cursor = Cursors.SizeNWSE };
        private Canvas _canvas;
        private Point? _dragStart;

        public ResizingBorder()
        {
            var grid = new Grid();
            grid.Children.Add(new TextBlock { Foreground = Brushes.White, Margin = new Thickness(2) });
            _corner.HorizontalAlignment = HorizontalAlignment.Right;
            _corner.VerticalAlignment = VerticalAlignment.Bottom;
            grid.Children.Add(_corner);
            _border = new Border { BorderThickness = new Thickness(2), Background = new SolidColorBrush(Color.FromArgb(40, 255, 255, 255)), Child = grid };
            _corner.DragDelta += (sender, e) =>
            {
                Rect rect = BorderRect;
                BorderRect = new Rect(rect.X, rect.Y, System.Math.Max(10, rect.Width + e.HorizontalChange), System.Math.Max(10, rect.Height + e.VerticalChange));
            };
            _border.MouseLeftButtonDown += (sender, e) =>
            {
                _dragStart = e.GetPosition(_canvas);
                _border.CaptureMouse();
            };
            _border.MouseLeftButtonUp += (sender, e) =>
            {
                _dragStart = null;
                _border.ReleaseMouseCapture();
            };
            _border.MouseMove += (sender, e) =>
            {
                if (_dragStart == null || !IsActive)
                {
                    return;
                }

                Point position = e.GetPosition(_canvas);
                Rect rect = BorderRect;
                BorderRect = new Rect(rect.X + position.X - _dragStart.Value.X, rect.Y + position.Y - _dragStart.Value.Y, rect.Width, rect.Height);
                _dragStart = position;
            };
            IsActive = true;
        }

        public Rect BorderRect
        {
            get => new Rect(Canvas.GetLeft(_border), Canvas.GetTop(_border), _border.Width, _border.Height);
            set
            {
                Canvas.SetLeft(_border, value.X);
                Canvas.SetTop(_border, value.Y);
                _border.Width = value.Width;
                _border.Height = value.Height;
            }
        }

        public Canvas MainCanvas
        {
            get => _canvas;
            set
            {
                _canvas?.Children.Remove(_border);
                _canvas = value;
                _canvas?.Children.Add(_border);
            }
        }

        public string ContextText
        {
            get => ((TextBlock)((Grid)_border.Child).Children[0]).Text;
            set => ((TextBlock)((Grid)_border.Child).Children[0]).Text = value;
        }

        /// <summary>
        /// Only an active border can be moved or resized; it is drawn orange, an inactive one grey.
        /// </summary>
        public bool IsActive
        {
            get => _corner.IsEnabled;
            set
            {
                _corner.IsEnabled = value;
                _border.BorderBrush = value ? Themes.StyleDictionary.OrangeBrush : Brushes.Gray;
            }
        }

        public void SetZIndex(int zIndex)
        {
            Panel.SetZIndex(_border, zIndex);
        }
    }
}
