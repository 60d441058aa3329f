/*
 * Lets the user place a directed segment over a canvas by dragging its two end handles, and draws
 * an arrow and two labels beside it. Point1 and Point2 hold the endpoints as fractions of the
 * canvas size. Drawing multiplies them by ActualWidth/ActualHeight, and dragging divides back, so
 * the segment keeps its relative place when the canvas resizes. Each main and arrow line has a
 * background twin that gets the same coordinates.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Shapes;
using GUISDK;

namespace PeopleCounting3D.Client.GUI
{
	/// <summary>
	/// Interaction logic for LineSegmentSelector.xaml
	/// </summary>
	internal sealed partial class LineSegmentSelector : UserControl
	{
		/// <summary>
		/// 22.5 degrees in radians (about 0.393), the angle between each arrow-head stroke and the
		/// arrow body.
		/// </summary>
		private const double ArrowHeadToBodyAngle = 22.5*Math.PI/180;

		/// <summary>
		/// Handle being dragged; set when the pointer enters a handle and cleared on mouse up or
		/// when the pointer moves off it with the button released.
		/// </summary>
		private Ellipse _activeEllipse;

		public LineSegmentSelector()
		{
			InitializeComponent();

			Point1 = new ObservablePoint();
			Point2 = new ObservablePoint();
		}

		public ObservablePoint Point1 { get; }

		public ObservablePoint Point2 { get; }

		/// <summary>
		/// Takes canvas-relative coordinates, 0..1 per axis. For example, (0.25, 0.5) on a 400×200
		/// canvas is drawn at pixel (100, 100).
		/// </summary>
		public void SetSegmentCoordinates(Point p1, Point p2)
		{
			Point1.X = p1.X;
			Point1.Y = p1.Y;
			Point2.X = p2.X;
			Point2.Y = p2.Y;

			UpdateVisuals();
		}

		/// <summary>
		/// Reverses the segment, and with it the arrow direction. Both points are read before
		/// either is overwritten, so no value is lost.
		/// </summary>
		public void SwapPoints()
		{
			Point p1 = Point1.GetPoint();
			Point p2 = Point2.GetPoint();

			Point1.X = p2.X;
			Point1.Y = p2.Y;
			Point2.X = p1.X;
			Point2.Y = p1.Y;

			UpdateVisuals();
		}

		/// <summary>
		/// Handle placement reads LnMainSegment, so RenderVisuals must run first to turn the stored
		/// fractions into pixels. Each handle is then centred on its endpoint by subtracting half
		/// its size.
		/// </summary>
		private void UpdateVisuals()
		{
			RenderVisuals();
			Canvas.SetTop(El1, LnMainSegment.Y1 - El1.Height / 2);
			Canvas.SetLeft(El1, LnMainSegment.X1 - El1.Width / 2);
			Canvas.SetTop(El2, LnMainSegment.Y2 - El2.Height / 2);
			Canvas.SetLeft(El2, LnMainSegment.X2 - El2.Width / 2);
		}

		private void RenderVisuals()
		{
			DrawLine();
			DrawArrow(new Point(LnMainSegment.X1, LnMainSegment.Y1), new Point(LnMainSegment.X2, LnMainSegment.Y2));
			SetTextPosition();
		}

		private void DrawLine()
		{
			LnMainSegment.X1 = LnMainSegmentBkg.X1 = Point1.X*RenderCanvas.ActualWidth;
			LnMainSegment.X2 = LnMainSegmentBkg.X2 = Point2.X*RenderCanvas.ActualWidth;
			LnMainSegment.Y1 = LnMainSegmentBkg.Y1 = Point1.Y*RenderCanvas.ActualHeight;
			LnMainSegment.Y2 = LnMainSegmentBkg.Y2 = Point2.Y*RenderCanvas.ActualHeight;
		}

		private void DrawArrow(Point p1, Point p2)
		{
			Size size = new Size(RenderCanvas.ActualWidth, RenderCanvas.ActualHeight);
			Point endPoint;
			Point leftPoint;
			Point arrowLeft;
			Point arrowLeftBack;
			Point arrowRight;
			Point arrowRightBack;
			// The helper derives the arrow body ends and four head tips from the segment and
			// canvas size. Head strokes 1 and 2 start at leftPoint, and strokes 3 and 4 start at
			// endPoint.
			DrawingUtils.GetArrowCoordinates(ArrowHeadToBodyAngle,
				size, p1, p2,
				out endPoint, out leftPoint,
				out arrowLeft, out arrowLeftBack,
				out arrowRight, out arrowRightBack);

			LnArrowBody.X1 = LnArrowBodyBkg.X1 = leftPoint.X;
			LnArrowBody.Y1 = LnArrowBodyBkg.Y1 = leftPoint.Y;
			LnArrowBody.X2 = LnArrowBodyBkg.X2 = endPoint.X;
			LnArrowBody.Y2 = LnArrowBodyBkg.Y2 = endPoint.Y;

			LnArrowHead1.X1 = LnArrowHead1Bkg.X1 = leftPoint.X;
			LnArrowHead1.Y1 = LnArrowHead1Bkg.Y1 = leftPoint.Y;
			LnArrowHead2.X1 = LnArrowHead2Bkg.X1 = leftPoint.X;
			LnArrowHead2.Y1 = LnArrowHead2Bkg.Y1 = leftPoint.Y;
			LnArrowHead3.X1 = LnArrowHead3Bkg.X1 = endPoint.X;
			LnArrowHead3.Y1 = LnArrowHead3Bkg.Y1 = endPoint.Y;
			LnArrowHead4.X1 = LnArrowHead4Bkg.X1 = endPoint.X;
			LnArrowHead4.Y1 = LnArrowHead4Bkg.Y1 = endPoint.Y;

			LnArrowHead1.X2 = LnArrowHead1Bkg.X2 = arrowLeft.X;
			LnArrowHead1.Y2 = LnArrowHead1Bkg.Y2 = arrowLeft.Y;
			LnArrowHead3.X2 = LnArrowHead3Bkg.X2 = arrowRight.X;
			LnArrowHead3.Y2 = LnArrowHead3Bkg.Y2 = arrowRight.Y;
			LnArrowHead2.X2 = LnArrowHead2Bkg.X2 = arrowLeftBack.X;
			LnArrowHead2.Y2 = LnArrowHead2Bkg.Y2 = arrowLeftBack.Y;
			LnArrowHead4.X2 = LnArrowHead4Bkg.X2 = arrowRightBack.X;
			LnArrowHead4.Y2 = LnArrowHead4Bkg.Y2 = arrowRightBack.Y;
		}

		private void SetTextPosition()
		{
			// Each label is shifted by its own size, depending on the segment's direction. For
			// example, for (100,50)→(300,50), isY1YBigger is true and isX1XBigger is false, so the
			// entering label sits up and to the left of the body start. Results are clamped to 0
			// and to canvas size minus label size.
			bool isX1XBigger = LnMainSegment.X1 >= LnMainSegment.X2;
			bool isY1YBigger = LnMainSegment.Y1 >= LnMainSegment.Y2;
			double lblEnterLeft = Math.Max(LnArrowBody.X1 - (isY1YBigger ? LbEntering.ActualWidth : 0), 0);
			double lblEnterTop = Math.Max(LnArrowBody.Y1 - (isX1XBigger ? 0 : LbEntering.ActualHeight), 0);

			double lblExitLeft = Math.Max(LnArrowBody.X2 - (isY1YBigger ? 0 : LbExiting.ActualWidth), 0);
			double lblExitTop = Math.Max(LnArrowBody.Y2 - (isX1XBigger ? LbExiting.ActualHeight : 0), 0);

			LbEntering.Margin = new Thickness(
				Math.Min(RenderCanvas.ActualWidth - LbEntering.ActualWidth, lblEnterLeft),
				Math.Min(RenderCanvas.ActualHeight - LbEntering.ActualHeight, lblEnterTop),
				0, 0);

			LbExiting.Margin = new Thickness(
				Math.Min(RenderCanvas.ActualWidth - LbExiting.ActualWidth, lblExitLeft),
				Math.Min(RenderCanvas.ActualHeight - LbExiting.ActualHeight, lblExitTop),
				0, 0);
		}

		private void RenderCanvas_OnMouseMove(object sender, MouseEventArgs e)
		{
			// With the button released nothing is dragged. The handle is forgotten only once the
			// pointer has left it, so a hovered handle stays ready for the next press.
			if (e.LeftButton != MouseButtonState.Pressed)
			{
				if (_activeEllipse != null && !_activeEllipse.IsMouseOver)
					_activeEllipse = null;
				return;
			}
			if (_activeEllipse == null)
				return;
			Point pos = e.GetPosition(RenderCanvas);

			// Keeps the whole handle on the canvas: on a 400-wide canvas with a 10-wide handle, x
			// is limited to 5..395. Max runs after Min, so the lower bound wins if the canvas is
			// narrower than the handle.
			double left = Math.Min(pos.X, RenderCanvas.ActualWidth - _activeEllipse.Width / 2);
			double top = Math.Min(pos.Y, RenderCanvas.ActualHeight - _activeEllipse.Height / 2);
			left = Math.Max(_activeEllipse.Width / 2, left);
			top = Math.Max(_activeEllipse.Height / 2, top);

			if (_activeEllipse == El1)
			{
				// Stored as fractions so resizing rescales the position.
				Point1.X = left / RenderCanvas.ActualWidth;
				Point1.Y = top / RenderCanvas.ActualHeight;
			}
			else if (_activeEllipse == El2)
			{
				Point2.X = left / RenderCanvas.ActualWidth;
				Point2.Y = top / RenderCanvas.ActualHeight;
			}
			// RenderVisuals, unlike UpdateVisuals, does not move handles, so the dragged one is
			// placed here.
			Canvas.SetLeft(_activeEllipse, left - _activeEllipse.Width / 2);
			Canvas.SetTop(_activeEllipse, top - _activeEllipse.Height / 2);
			RenderVisuals();
		}

		private void RenderCanvas_OnMouseUp(object sender, MouseButtonEventArgs e)
		{
			_activeEllipse = null;
		}

		/// <summary>
		/// Entering a handle arms it even before a press. A sender that is not an Ellipse clears
		/// the active handle.
		/// </summary>
		private void El_OnMouseEnter(object sender, MouseEventArgs e)
		{
			Ellipse el = sender as Ellipse;
			_activeEllipse = el;
		}

		private void RenderCanvas_OnSizeChanged(object sender, SizeChangedEventArgs e)
		{
			// Rescales from the stored fractions so the segment and handles follow the new canvas
			// size.
			UpdateVisuals();
		}
	}
}
