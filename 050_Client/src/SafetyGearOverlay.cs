/*
 * Renders safety-gear detection results onto a WPF DrawingContext: person boxes with violation
 * labels, and alert zones drawn as outlines or directional lines. Incoming events feed two merge
 * steps. TryAddEventToAlerts folds alert events into a caller-owned list of timed states, and
 * CombineAllBoxes overlays boxes from visualization events on those states. Both merges match
 * boxes by IoU, keep the larger numeric value of each enum result and move the merged entry to the
 * end of the list. Box and zone coordinates are fractions of the canvas and are scaled by its size
 * when drawn.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GUISDK.Plugins.Tracking;
using System.Windows;
using System.Windows.Media;
using CommonTools.Algorithms.Tracking;
using Gardalor.RealTimeFrameProviding;
using HardHatDetection.Common.Events;
using HardHatDetection.Common.TrajectoryStates;
using Localization;
using GUISDK.Themes;
using HardHatDetection.Common;

static class SafetyGearOverlay
{
	/// <summary>
	/// Every state is drawn with its violation labels, while DrawAlertZones lets allBoxes decide.
	/// </summary>
	public static void DrawSafetyGearStates(DrawingContext drawingContext, Size drawingCanvasSize, IReadOnlyList<SafetyGearTrajectoryState> states)
	{
		foreach (var state0 in states)
		{
			DrawBox(drawingContext, drawingCanvasSize, state0, true);
		}
	}

	public static void DrawAlertZones(DrawingContext drawingContext, Size drawingCanvasSize, List<AlertZone> alertZones, List<TimedTrajectory> states, bool allBoxes)
	{
		foreach (var zone in alertZones)
		{
			// Records whether any state belongs to this zone, so that a zone with no matching
			// state is still drawn, in gray.
			var alert = false;
			foreach (var state0 in states)
			{
				// States are tied to zones by channelId, which GetAlertBoxState fills from
				// AlertZoneId. A zone matched by several states has its outline drawn once per
				// state.
				if (state0.channelId == zone.ZoneId)
				{
					DrawAlarmBox(drawingContext, drawingCanvasSize, zone, state0.trajectoryState.Alarm);
					DrawBox(drawingContext, drawingCanvasSize, state0.trajectoryState, allBoxes);

					alert = true;
				}
			}

			if (!alert)
				DrawAlarmBox(drawingContext, drawingCanvasSize, zone, false);
		}
	}

	public static bool TryAddEventToAlerts(RawEvent rawEvent, List<TimedTrajectory> states)
	{
		// Any other event type returns false and leaves the list unchanged.
		var alert = rawEvent as HardHatDetectionAlertEvent;
		if (alert == null)
			return false;

		var safetyGearAlertState = GetAlertBoxState(alert);
		// An existing state counts as the same person when its IoU with the new alert box exceeds
		// 0.9, and the first such index wins.
		var iDesiredState = states.FindIndex(s => RectMath.IoU(s.trajectoryState.LastNodeRect, safetyGearAlertState.trajectoryState.LastNodeRect) > 0.9);

		if (iDesiredState < 0)
		{
			states.Add(safetyGearAlertState);
		}
		else
		{
			var storedState = states[iDesiredState];
			// The matched entry is removed and its replacement appended, so merged states move to
			// the end of the list.
			states.RemoveAt(iDesiredState);

			// Each result keeps whichever of the two values has the larger underlying integer.
			var headResult = (HeadDetectionResultType)Math.Max((int)storedState.trajectoryState.HeadDetectionResult, (int)safetyGearAlertState.trajectoryState.HeadDetectionResult);
			var safetyVestResult = (SafetyVestResultType)Math.Max((int)storedState.trajectoryState.SafetyVestResult, (int)safetyGearAlertState.trajectoryState.SafetyVestResult);
			var clothesColorResult = (ClothesColorResultType)Math.Max((int)storedState.trajectoryState.ClothesColorResult, (int)safetyGearAlertState.trajectoryState.ClothesColorResult);

			// The merged state takes the new alert's rectangle. The wrapper below keeps the stored
			// channel id but uses the new timestamp.
			var combinedState = new SafetyGearTrajectoryState(headResult, safetyVestResult, clothesColorResult, alert.Rect, true, 1, true, false, false, 0, 0, 0);
			var combinedAlertState = new TimedTrajectory(storedState.channelId, combinedState, safetyGearAlertState.timestamp);

			states.Add(combinedAlertState);
		}

		return true;
	}

	public static IReadOnlyList<SafetyGearTrajectoryState> CombineAllBoxes(RawEvent rawEvent, IReadOnlyList<TimedTrajectory> alertStates)
	{
		// Builds a new list from the alert states' trajectory data, so the caller's list is not
		// changed.
		var states = new List<SafetyGearTrajectoryState>(alertStates.Select(s => s.trajectoryState));

		var safetyGear = rawEvent as TrajectoryStateVisualizationEvent;
		// Without a visualization event, only the alert boxes are returned.
		if (safetyGear == null)
			return states;

		var allStates = safetyGear.States.Cast<SafetyGearTrajectoryState>().ToList();

		foreach(var box in allStates)
		{
			// This threshold of 0.7 is looser than the 0.9 in TryAddEventToAlerts. Boxes appended
			// earlier in this loop can also be matched by later ones.
			var iDesiredState = states.FindIndex(s => RectMath.IoU(s.LastNodeRect, box.LastNodeRect) > 0.7);

			if (iDesiredState < 0)
			{
				states.Add(box);
			}
			else
			{
				var storedState = states[iDesiredState];
				states.RemoveAt(iDesiredState);

				var headResult = (HeadDetectionResultType)Math.Max((int)storedState.HeadDetectionResult, (int)box.HeadDetectionResult);
				var safetyVestResult = (SafetyVestResultType)Math.Max((int)storedState.SafetyVestResult, (int)box.SafetyVestResult);
				var clothesColorResult = (ClothesColorResultType)Math.Max((int)storedState.ClothesColorResult, (int)box.ClothesColorResult);

				// Keeps the stored rectangle but takes the box's alarm state and frame count, and
				// recomputes the three flags from the merged results.
				var combinedState = new SafetyGearTrajectoryState(headResult, safetyVestResult, clothesColorResult, storedState.LastNodeRect, 
					box.Alarm, box.AlarmFrameCount, headResult == HeadDetectionResultType.NoHardhatDetected, safetyVestResult == SafetyVestResultType.NoSafetyVestDetected, clothesColorResult == ClothesColorResultType.NoWorkwearDetected, 0, 0, 0);

				states.Add(combinedState);
			}
		}

		return states;
	}

	private static TimedTrajectory GetAlertBoxState(HardHatDetectionAlertEvent rawEvent)
	{
		// A ViolationType of 0, 1 or 2 sets the hardhat, vest or workwear result respectively, and
		// any other value leaves all three as None.
		var headResult = rawEvent.ViolationType == 0 ? HeadDetectionResultType.NoHardhatDetected : HeadDetectionResultType.None;
		var safetyVestResult = rawEvent.ViolationType == 1 ? SafetyVestResultType.NoSafetyVestDetected : SafetyVestResultType.None;
		var clothesColorResult = rawEvent.ViolationType == 2 ? ClothesColorResultType.NoWorkwearDetected : ClothesColorResultType.None;

		var box = new SafetyGearTrajectoryState(headResult, safetyVestResult, clothesColorResult, rawEvent.Rect, true, 1, true, false, false, 0, 0, 0);
		// The zone id goes into channelId so DrawAlertZones can pair this state with its zone. The
		// timestamp is the moment of conversion.
		return new TimedTrajectory(rawEvent.AlertZoneId, box, DateTime.UtcNow);
	}

	private static void DrawBox(DrawingContext drawingContext, Size drawingCanvasSize, SafetyGearTrajectoryState state, bool drawTargetSignature)
	{
		var alertBrush = new SolidColorBrush(Colors.Red);
		var normalBrush = new SolidColorBrush(Colors.Chartreuse);

		var alertPen = new Pen(alertBrush, 6);
		var normalPen = new Pen(normalBrush, 6);

		// A box is red while alarmed or while its alarm frame count is positive, and chartreuse
		// otherwise.
		var alert = state.Alarm || state.AlarmFrameCount > 0;
		var boxPen = alert ? alertPen : normalPen;
		var boxBrush = alert ? alertBrush : normalBrush;

		// Rect values are canvas fractions, so an X of 0.25 on a canvas 800 wide gives 200.
		var boxRect = new Rect(state.LastNodeRect.X * drawingCanvasSize.Width, state.LastNodeRect.Y * drawingCanvasSize.Height, 
			state.LastNodeRect.Width * drawingCanvasSize.Width, state.LastNodeRect.Height * drawingCanvasSize.Height);
		drawingContext.DrawRectangle(null, boxPen, boxRect);

		// Если надо рисовать нарушения
		if (drawTargetSignature == true)
		{
			var typeface = new Typeface(StyleDictionary.RegularFontFamily.Source);

			var nodeTypes = new List<string>();
			if (state.HeadDetectionResult == HeadDetectionResultType.NoHardhatDetected)
				nodeTypes.Add(Strings.Plugins.HardHatDetection.NoHardhat);

			if (state.SafetyVestResult == SafetyVestResultType.NoSafetyVestDetected)
				nodeTypes.Add(Strings.Plugins.HardHatDetection.NoSafetyVest);

			if (state.ClothesColorResult == ClothesColorResultType.NoWorkwearDetected)
				nodeTypes.Add(Strings.Plugins.HardHatDetection.WorkwearMissing);

			for (int i = 0; i < nodeTypes.Count; ++i)
			{
				var text = new FormattedText(nodeTypes[i], System.Globalization.CultureInfo.CurrentCulture, FlowDirection.LeftToRight, typeface, 20, boxBrush);
				// Labels stack upward from the box's top-left corner, 25 units apart. With the top
				// at 100, the first label sits at 75 and the second at 50.
				var topLeft = new Point(state.LastNodeRect.X * drawingCanvasSize.Width, state.LastNodeRect.Y * drawingCanvasSize.Height - 25 * (i + 1));
				drawingContext.DrawText(text, topLeft);
			}
		}
	}

	private static void DrawAlarmBox(DrawingContext drawingContext, Size drawingCanvasSize, AlertZone alertedZone, bool isAlert)
	{
		// Exactly two points form a directional line, and any other count is drawn as a closed
		// outline.
		if (alertedZone.Points.Count != 2)
		{
			DrawAlarmArea(drawingContext, drawingCanvasSize, alertedZone, isAlert);
			return;
		}
		DrawAlarmLine(drawingContext, drawingCanvasSize, alertedZone, isAlert);
	}

	private static void DrawAlarmArea(DrawingContext drawingContext, Size drawingCanvasSize, AlertZone alertedZone, bool isAlert)
	{
		var brush = new SolidColorBrush(isAlert ? Colors.Red : Colors.Gray);
		var pen = new Pen(brush, 3);

		// Starting from the last point makes the first segment close the shape. The list must
		// therefore hold at least one point.
		Point previous = PointToWindowCrd(alertedZone.Points[alertedZone.Points.Count - 1], drawingCanvasSize);

		foreach (var linePoint in alertedZone.Points)
		{
			var dest = PointToWindowCrd(linePoint, drawingCanvasSize);
			drawingContext.DrawLine(pen, previous, dest);

			previous = dest;
		}
	}

	private static void DrawAlarmLine(DrawingContext drawingContext, Size drawingCanvasSize, AlertZone alertedZone, bool isAlert)
	{
		if (alertedZone?.Points == null || alertedZone.Points.Count <= 1)
			return;

		var brush = new SolidColorBrush(isAlert ? Colors.Red : Colors.Gray);
		var pen = new Pen(brush, 3);

		var P1 = PointToWindowCrd(alertedZone.Points[0], drawingCanvasSize);
		var P2 = PointToWindowCrd(alertedZone.Points[1], drawingCanvasSize);
		drawingContext.DrawLine(pen, P1, P2);

		Point startPoint = default(Point), endPoint = default(Point), point1 = default(Point), point2 = default(Point), point3 = default(Point), point4 = default(Point);
		// DirectionOne draws only the arrow from GetArrowCrd(false, ...), DirectionSecond draws
		// only the one from GetArrowCrd(true, ...), and any other value draws both, reusing the
		// same point variables.
		if (alertedZone.Direction != AlertZoneDirection.DirectionOne)
		{
			DrawArrowHelper.GetArrowCrd(true, P1.X, P1.Y, P2.X, P2.Y, ref startPoint, ref endPoint, ref point1, ref point2, ref point3, ref point4);
			drawingContext.DrawLine(pen, startPoint, endPoint);
			drawingContext.DrawLine(pen, point1, point2);
			drawingContext.DrawLine(pen, point3, point4);
		}
		if (alertedZone.Direction != AlertZoneDirection.DirectionSecond)
		{
			DrawArrowHelper.GetArrowCrd(false, P1.X, P1.Y, P2.X, P2.Y, ref startPoint, ref endPoint, ref point1, ref point2, ref point3, ref point4);
			drawingContext.DrawLine(pen, startPoint, endPoint);
			drawingContext.DrawLine(pen, point1, point2);
			drawingContext.DrawLine(pen, point3, point4);
		}
	}

	private static Point PointToWindowCrd(Point drawingCanvasPoint, Size drawingCanvasSize)
	{
		// Scales a point given in canvas fractions to canvas units.
		return new Point(drawingCanvasPoint.X * drawingCanvasSize.Width, drawingCanvasPoint.Y * drawingCanvasSize.Height);
	}
}
