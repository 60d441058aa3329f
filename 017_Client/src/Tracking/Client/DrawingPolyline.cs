using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Shapes;

namespace Tracking.Client
{
    /// <summary>
    /// A zone drawn as a closed polygon.
    /// </summary>
    internal class DrawingPolyline : DrawingFigure
    {
        public DrawingPolyline(Canvas canvas)
            : base(canvas)
        {
        }

        protected override IEnumerable<UIElement> CreateShapes(IList<Point> corners)
        {
            yield return new Polygon
            {
                Points = new PointCollection(corners),
                Stroke = Brushes.LightGreen,
                StrokeThickness = 2,
                Fill = new SolidColorBrush(Color.FromArgb(40, 144, 238, 144)),
            };
        }
    }
}
