/*
 * Draws one overlay frame into a single DrawingVisual on a drawing panel: an optional depth-map
 * image at the bottom, then a counting line with a crossing arrow, open trajectory paths and
 * closed contour outlines. Every input coordinate is multiplied by the panel's current width and
 * height, so points are fractions of the panel. Initialize must run before UpdateVisuals, because
 * the panel supplies both the size and the host for the visual. Each UpdateVisuals call replaces
 * the whole previous frame, the Show flags gate the line, trajectory and contour layers, and the
 * line endpoints persist between calls.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Media;
using Gardalor.GUI;
using GUISDK.Helpers;
using GUISDK.Themes;
using PeopleCounting3D.Common;
using Point = System.Windows.Point;
using Size = System.Windows.Size;
using Color = System.Windows.Media.Color;
using Pen = System.Windows.Media.Pen;
using PixelFormat = System.Drawing.Imaging.PixelFormat;
using ImageData = Gardalor.ImageData;

namespace PeopleCounting3D.Client
{
	internal sealed class DrawingHelper
	{
		public bool ShowLine { get; set; }
		public bool ShowTrajectories { get; set; }
		public bool ShowContours { get; set; }

		private readonly Pen _drawingPen;
		private readonly DrawingVisual _drawingVisual;
		private IDrawingPanel _drawingPanel;
		private Point _lineSegmentPoint1Rel;
		private Point _lineSegmentPoint2Rel;

		/// <summary>
		/// Eight colours. A trajectory takes entry |Index| mod 8 (Index -10 gives 10 % 8 = 2,
		/// LimeGreen), so it keeps its colour from frame to frame. Contours take colours by their
		/// position in the filtered list.
		/// </summary>
		private readonly Color[] _trajectoryColors =
		{
			Colors.Red,
			Colors.DarkOrchid,
			Colors.LimeGreen,
			Colors.Blue,
			Colors.Violet,
			Colors.DarkOrange,
			Colors.DeepPink,
			Colors.SaddleBrown
		};

		/// <summary>
		/// 22.5 degrees between each arrowhead wing and the arrow body, passed to
		/// GetArrowCoordinates.
		/// </summary>
		private const double ArrowHeadToBodyAngle = Math.PI / 8;

		public DrawingHelper()
		{
			_drawingVisual = new DrawingVisual();
			// Until SetLineCoordinates runs the line has zero length, and GetArrowCoordinates then
			// returns every arrow point as (0,0).
			_lineSegmentPoint1Rel = new Point(0, 0);
			_lineSegmentPoint2Rel = new Point(0, 0);

			_drawingPen = new Pen(StyleDictionary.OrangeBrush, 4);
		}

		public void Initialize(IDrawingPanel drawingPanel)
		{
			_drawingPanel = drawingPanel;
			_drawingPanel.AddVisual(_drawingVisual);
		}

		/// <summary>
		/// Reopening the visual discards its old content. The depth map goes underneath and the
		/// contours on top. A null list draws nothing for its layer, so a call with all nulls
		/// redraws only the line.
		/// </summary>
		public void UpdateVisuals(IReadOnlyList<Trajectory> trajectories, IReadOnlyList<Contour> contours, ImageData dmImage = null, byte alpha = 230)
		{
			var panelSize = new Size(_drawingPanel.PanelWidth, _drawingPanel.PanelHeight);

			using (var drawingContext = _drawingVisual.RenderOpen())
			{
				try
				{
					DrawDepthMap(drawingContext, panelSize, dmImage, alpha);
					DrawLine(drawingContext, panelSize, _lineSegmentPoint1Rel, _lineSegmentPoint2Rel);
					DrawTrajectories(drawingContext, panelSize, trajectories);
					DrawContours(drawingContext, panelSize, contours);
				}
				finally
				{
					// Closing in finally commits what was drawn even if a layer throws.
					drawingContext.Close();
				}
			}
		}

		private void DrawDepthMap(DrawingContext drawingContext, Size panelSize, ImageData depthImage, byte alpha)
		{
			if (depthImage == null)
			{
				return;
			}
			// Stride*Height bytes are copied straight from Data, so Data must hold at least that
			// many bytes in the bitmap's padded row layout. For example, a width of 10 gives 30
			// bytes per row, padded to a stride of 32.
			Bitmap bitmap = new Bitmap(depthImage.Size.Width, depthImage.Size.Height, PixelFormat.Format24bppRgb);
			BitmapData bmpData = bitmap.LockBits(
				new System.Drawing.Rectangle(0, 0, depthImage.Size.Width, depthImage.Size.Height),
				ImageLockMode.ReadWrite, PixelFormat.Format24bppRgb);
			Marshal.Copy(depthImage.Data, 0, bmpData.Scan0, bmpData.Stride * bmpData.Height);
			bitmap.UnlockBits(bmpData);
			Rect frameRect = new Rect(0, 0, panelSize.Width, panelSize.Height);
			var bs = BitmapImageUtils.BitmapSourceFromBitmap(bitmap);
			// The alpha byte sets the image's opacity, from 0 (invisible) to 255 (solid). The
			// default of 230 leaves it slightly see-through.
			drawingContext.PushOpacityMask(new SolidColorBrush(Color.FromArgb(alpha, 0, 0, 0)));
			drawingContext.DrawImage(bs, frameRect);
			drawingContext.PushOpacityMask(new SolidColorBrush(Color.FromArgb(255, 0, 0, 0)));
			bitmap.Dispose();
		}

		public void InternalClear()
		{
			// Opening and then closing at once empties the visual while it stays attached to the
			// panel.
			_drawingVisual.RenderOpen().Close();
		}

		private void DrawLine(DrawingContext drawingContext, Size panelSize, Point p1Rel, Point p2Rel)
		{
			if (!ShowLine)
				return;

			// Converts relative to pixel coordinates: (0.5, 0.25) on an 800x600 panel becomes
			// (400, 150).
			var p1 = new Point(p1Rel.X * panelSize.Width, p1Rel.Y * panelSize.Height);
			var p2 = new Point(p2Rel.X * panelSize.Width, p2Rel.Y * panelSize.Height);
			drawingContext.DrawLine(_drawingPen, p1, p2);
			DrawArrow(drawingContext, panelSize, p1, p2);
		}

		private void DrawArrow(DrawingContext drawingContext, Size panelSize, Point p1, Point p2)
		{
			Point arrowBottom, arrowTop, arrowHead1, arrowHead2, arrowHead3, arrowHead4;
			// Only wings 1 and 2 at the top are drawn, giving one arrowhead; points 3 and 4 are
			// ignored here.
			DrawingUtils.GetArrowCoordinates(ArrowHeadToBodyAngle, panelSize, p1, p2, out arrowBottom, out arrowTop, out arrowHead1, out arrowHead2, out arrowHead3, out arrowHead4);

			drawingContext.DrawLine(_drawingPen, arrowTop, arrowBottom);
			drawingContext.DrawLine(_drawingPen, arrowTop, arrowHead1);
			drawingContext.DrawLine(_drawingPen, arrowTop, arrowHead2);
		}

		private void DrawTrajectories(DrawingContext drawingContext, Size panelSize, IReadOnlyList<Trajectory> trajectories)
		{
			if (!ShowTrajectories
				|| trajectories == null
				|| trajectories.Count <= 0)
				return;

			// A trajectory with fewer than two points gives no segment and is skipped; the others
			// are drawn as open paths.
			foreach (Trajectory tr in trajectories.Where(tr => tr.Points.Length > 1))
			{
				for (int i = 1; i < tr.Points.Length; ++i)
				{
					var trajectoryPen = new Pen(new SolidColorBrush(_trajectoryColors[Math.Abs(tr.Index) % _trajectoryColors.Length]), 2);
					var p1 = new Point(tr.Points[i - 1].X * panelSize.Width, tr.Points[i - 1].Y * panelSize.Height);
					var p2 = new Point(tr.Points[i].X * panelSize.Width, tr.Points[i].Y * panelSize.Height);
					drawingContext.DrawLine(trajectoryPen, p1, p2);
				}
			}
		}

		private void DrawContours(DrawingContext drawingContext, Size panelSize, IReadOnlyList<Contour> contours)
		{
			if (!ShowContours
				|| contours == null
				|| contours.Count <= 0)
				return;

			// ind counts only contours that pass the filter, so colours follow list order rather
			// than contour identity.
			int ind = 0;
			foreach (Contour c in contours.Where(c => c.Points.Length > 1))
			{
				var contourPen = new Pen(new SolidColorBrush(_trajectoryColors[(ind++) % _trajectoryColors.Length]), 2);
				for (int i = 1; i < c.Points.Length; ++i)
				{
					double x1 = c.Points[i - 1].X * panelSize.Width;
					double y1 = c.Points[i - 1].Y * panelSize.Height;
					double x2 = c.Points[i].X * panelSize.Width;
					double y2 = c.Points[i].Y * panelSize.Height;
					var p1 = new Point(x1, y1);
					var p2 = new Point(x2, y2);
					drawingContext.DrawLine(contourPen, p1, p2);
				}
				// Adds the closing segment from the last point back to the first; with exactly two
				// points it retraces the one segment.
				var lpt = c.Points[c.Points.Length - 1];
				var fpt = c.Points[0];
				double lx1 = lpt.X * panelSize.Width;
				double ly1 = lpt.Y * panelSize.Height;
				double lx2 = fpt.X * panelSize.Width;
				double ly2 = fpt.Y * panelSize.Height;
				var lp1 = new Point(lx1, ly1);
				var lp2 = new Point(lx2, ly2);
				drawingContext.DrawLine(contourPen, lp1, lp2);
			}
		}

		/// <summary>
		/// The stored endpoints take effect on the next UpdateVisuals.
		/// </summary>
		public void SetLineCoordinates(Point p1Rel, Point p2Rel)
		{
			_lineSegmentPoint1Rel = p1Rel;
			_lineSegmentPoint2Rel = p2Rel;
		}
	}
}
