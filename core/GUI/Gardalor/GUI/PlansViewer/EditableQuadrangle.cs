using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Media;
using System.Windows.Shapes;
using GUISDK;

namespace Gardalor.GUI.PlansViewer
{
    /// <summary>
    /// A quadrangle drawn over a plan (a camera's field of view). While editing is enabled its corners
    /// can be dragged; PointsChanged is raised on every move of a corner.
    /// </summary>
    public class EditableQuadrangle : Canvas
    {
        private readonly Polygon _polygon = new Polygon
        {
            Stroke = Brushes.SteelBlue,
            StrokeThickness = 1,
            Fill = new SolidColorBrush(Color.FromArgb(0x40, 0x46, 0x82, 0xB4))
        };

        private readonly Thumb[] _thumbs = new Thumb[4];
        private readonly ObservablePoint[] _points = new ObservablePoint[4];

        public EditableQuadrangle(Point topLeft, Point topRight, Point bottomRight, Point bottomLeft)
        {
            Children.Add(_polygon);
            var corners = new[] { topLeft, topRight, bottomRight, bottomLeft };
            for (int corner = 0; corner < 4; corner++)
            {
                int index = corner;
                _thumbs[index] = new Thumb { Width = 8, Height = 8, Cursor = System.Windows.Input.Cursors.Hand };
                _thumbs[index].DragDelta += (sender, args) =>
                {
                    if (IsEditingEnabled)
                    {
                        _points[index].X += args.HorizontalChange;
                        _points[index].Y += args.VerticalChange;
                    }
                };
                Children.Add(_thumbs[index]);
                SetPoint(index, new ObservablePoint(corners[index]));
            }
            IsEditingEnabled = false;
        }

        public event EventHandler PointsChanged;

        /// <summary>Whether the corners show and can be dragged.</summary>
        public bool IsEditingEnabled
        {
            get => _thumbs[0].Visibility == Visibility.Visible;
            set
            {
                foreach (Thumb thumb in _thumbs)
                {
                    thumb.Visibility = value ? Visibility.Visible : Visibility.Collapsed;
                }
            }
        }

        public ObservablePoint TopLeftPoint
        {
            get => _points[0];
            set => SetPoint(0, value);
        }

        public ObservablePoint TopRightPoint
        {
            get => _points[1];
            set => SetPoint(1, value);
        }

        public ObservablePoint BottomRightPoint
        {
            get => _points[2];
            set => SetPoint(2, value);
        }

        public ObservablePoint BottomLeftPoint
        {
            get => _points[3];
            set => SetPoint(3, value);
        }

        private void SetPoint(int index, ObservablePoint point)
        {
            if (_points[index] != null)
            {
                _points[index].PropertyChanged -= OnPointChanged;
            }
            _points[index] = point;
            point.PropertyChanged += OnPointChanged;
            Redraw();
        }

        private void OnPointChanged(object sender, PropertyChangedEventArgs e)
        {
            Redraw();
            PointsChanged?.Invoke(this, EventArgs.Empty);
        }

        private void Redraw()
        {
            if (Array.IndexOf(_points, null) >= 0)
            {
                return;
            }
            _polygon.Points = new PointCollection(Array.ConvertAll(_points, point => point.GetPoint()));
            for (int index = 0; index < 4; index++)
            {
                SetLeft(_thumbs[index], _points[index].X - _thumbs[index].Width / 2);
                SetTop(_thumbs[index], _points[index].Y - _thumbs[index].Height / 2);
            }
        }
    }
}
