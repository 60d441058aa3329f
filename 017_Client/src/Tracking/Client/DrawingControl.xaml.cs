/*
 * A WPF control that keeps one editable figure on DrawingCanvas in sync with the Points dependency
 * property. Assigning a non-empty list to Points rebuilds the figure through DrawFigure, which
 * picks a line or a polyline by AlertType. When the user reshapes the figure, OnShapeChanged
 * writes its points back into Points. The _isUpdatingPoints flag keeps that write-back from
 * starting another rebuild. SetLineDirection acts only on a current line figure.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Gardalor.Analysis.TrackerNS;
using CommonTools.Algorithms.Tracking;
using GUISDK.Plugins.Tracking;

namespace Tracking.Client
{
	/// <summary>
	/// Interaction logic for DrawingControl.xaml
	/// </summary>
	internal partial class DrawingControl : UserControl
	{
		#region Points

		private DrawingFigure _currentDrawingObject;
		/// <summary>
		/// True only while OnShapeChanged pushes the figure's points back into Points, so that
		/// DrawFigure returns early instead of replacing the figure the user is editing.
		/// </summary>
		private bool _isUpdatingPoints;

		public static readonly DependencyProperty PointsProperty = DependencyProperty.Register("Points",
				typeof(List<Point>), typeof(DrawingControl), new PropertyMetadata(null,
						OnPointsChanged));

		public List<Point> Points
		{
			get { return GetValue(PointsProperty) as List<Point>; }
			set { SetValue(PointsProperty, value); }
		}

		#endregion

		#region AlertType

		public static readonly DependencyProperty AlertTypeProperty = DependencyProperty.Register("AlertType",
				typeof(AlertZoneType), typeof(DrawingControl), new PropertyMetadata(AlertZoneType.LineIntersection));

		public AlertZoneType AlertType
		{
			get { return (AlertZoneType)GetValue(AlertTypeProperty); }
			set { SetValue(AlertTypeProperty, value); }
		}

		#endregion

		public DrawingControl()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Does nothing when no figure exists yet or when the current figure is a polyline.
		/// </summary>
		public void SetLineDirection(AlertZoneDirection direction, PeopleCountingVariant peopleCountingVariant)
		{
			if (_currentDrawingObject == null)
				return;

			var line = _currentDrawingObject as DrawingLine;
			line?.SetDirection(direction, peopleCountingVariant);
		}

		public void DrawFigure(List<Point> points)
		{
			if (_isUpdatingPoints)
				return;

			// Detaches and unloads the previous figure so that only the newest one reports shape
			// changes into Points.
			if (_currentDrawingObject != null)
			{
				_currentDrawingObject.ShapeChanged -= OnShapeChanged;
				_currentDrawingObject.Unload();
			}

			// Any type other than LineIntersection is drawn as a polyline; a new line always starts with
			// direction DirectionSecond and variant Three until SetLineDirection is called.
			if (AlertType == AlertZoneType.LineIntersection)
				_currentDrawingObject = new DrawingLine(DrawingCanvas, AlertZoneDirection.DirectionSecond, PeopleCountingVariant.Three);
			else
				_currentDrawingObject = new DrawingPolyline(DrawingCanvas);

			_currentDrawingObject.Points = points;
			_currentDrawingObject.ShapeChanged += OnShapeChanged;
		}

		/// <summary>
		/// Null or empty lists are ignored, so clearing Points leaves the last drawn figure on the
		/// canvas.
		/// </summary>
		private static void OnPointsChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			var drawingControl = d as DrawingControl;
			var points = e.NewValue as List<Point>;
			var isAnyPoints = points != null && points.Any();

			if (isAnyPoints)
				drawingControl?.DrawFigure(points);
		}

		private void OnShapeChanged(object sender, System.EventArgs e)
		{
			_isUpdatingPoints = true;
			Points = _currentDrawingObject.Points;
			_isUpdatingPoints = false;
		}
	}
}
