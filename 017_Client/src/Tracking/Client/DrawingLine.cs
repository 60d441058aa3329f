using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Shapes;
using CommonTools.Algorithms.Tracking;
using Gardalor.Analysis.TrackerNS;
using GUISDK.Plugins.Tracking;

namespace Tracking.Client
{
    /// <summary>
    /// A counting line with arrows for the crossing directions it counts (as the overlay draws them).
    /// </summary>
    internal class DrawingLine : DrawingFigure
    {
        private AlertZoneDirection _direction;
        private PeopleCountingVariant _peopleCountingVariant;

        public DrawingLine(Canvas canvas, AlertZoneDirection direction, PeopleCountingVariant peopleCountingVariant)
            : base(canvas)
        {
            _direction = direction;
            _peopleCountingVariant = peopleCountingVariant;
        }

        public void SetDirection(AlertZoneDirection direction, PeopleCountingVariant peopleCountingVariant)
        {
            _direction = direction;
            _peopleCountingVariant = peopleCountingVariant;
            Redraw();
        }

        protected override IEnumerable<UIElement> CreateShapes(IList<Point> corners)
        {
            if (corners.Count < 2)
                yield break;

            Point start = corners[0];
            Point end = corners[1];
            yield return Stroke(start, end);

            // DirectionSecond draws only the second arrow and DirectionOne only the first.
            foreach (bool first in new[] { true, false })
            {
                if (first ? _direction == AlertZoneDirection.DirectionSecond : _direction == AlertZoneDirection.DirectionOne)
                    continue;

                Point p11 = new Point(), p12 = new Point(), p13 = new Point(), p21 = new Point(), p22 = new Point(), p23 = new Point();
                DrawArrowHelper.GetArrowCrd(first, start.X, start.Y, end.X, end.Y, ref p11, ref p12, ref p21, ref p22, ref p13, ref p23);
                yield return Stroke(p11, p12);
                yield return Stroke(p21, p22);
                yield return Stroke(p13, p23);
            }
        }

        private static Line Stroke(Point from, Point to)
        {
            return new Line { X1 = from.X, Y1 = from.Y, X2 = to.X, Y2 = to.Y, Stroke = Brushes.LightGreen, StrokeThickness = 2 };
        }
    }
}
