/*
 * Draws tracker output as a layer over a video panel: labelled object rectangles, trajectory
 * polylines, configured alert zones and lines, red alert rectangles, plus a side list of status
 * messages. ProcessEvent merges incoming trajectories and alerts into in-memory lists and calls
 * ReDraw, which repaints every layer into one DrawingVisual. In live mode, redraws are throttled
 * to one per quarter second. A one-shot six-second timer, restarted after each live redraw, forces
 * a fresh repaint and drops stale trajectories. Initialize must run before any event, because it
 * sets the params, the menu and the zones.
 */
using Gardalor;
using System;
using System.Collections.Generic;
using System.Linq;
using Gardalor.GUI;
using System.Windows;
using System.Windows.Media;
using System.Windows.Controls;
using System.Timers;
using CommonTools.Algorithms.Tracking;
using Gardalor.Analysis.TrackerNS;

using GUISDK;
using GUISDK.Helpers;
using GUISDK.Plugins.Tracking;
using GUISDK.Themes;
using Tracking.Client;
using Tracking.Common;

class TrackerVisualiser : PluginVisualiser
{
    /// <summary>
    /// Serves as both the forced-redraw timer interval and the age after which CheckTimout drops a
    /// trajectory.
    /// </summary>
    static readonly TimeSpan FORCED_UPDATE_PERIOD = new TimeSpan(0, 0, 6);
    /// <summary>
    /// Shared pen for the rectangles that DrawAlertEvent draws around alerted objects.
    /// </summary>
    private static readonly Pen redLine = new Pen(new SolidColorBrush(Color.FromArgb(255, 255, 0, 0)), 2);

    public override System.Windows.Media.DrawingVisual GetVisual() => drawingVisual;

    private readonly DrawingVisual drawingVisual = new DrawingVisual();
    /// <summary>
    /// Trajectories currently shown: ResolveTrack merges into this list and CheckTimout prunes it.
    /// </summary>
    private readonly List<Trajectory> _trajectories;
    /// <summary>
    /// Taken from the first non-empty channel, and used only to trigger one initial redraw; events
    /// are not filtered by it.
    /// </summary>
    private Guid _currChannelId;
    /// <summary>
    /// Zones from this channel's tracker settings, or null when none are configured, which
    /// DrawZones and DrawAlerts both check.
    /// </summary>
    List<TrackingAlertZone> _alerts;
    TimeSpan _minRedrawInterval;

    #region Menu
    /// <summary>
    /// Alerts still on screen; DrawAlerts removes each one once it reports IsCooldown.
    /// </summary>
    private readonly List<AlertItem> _alertEvents;

    MenuAction _drawTracks;
    MenuAction _drawZones;
    MenuAction _drawTrackObjects;
    MenuAction _showWarningMessages;

    private TrackerVisualizerParams _params;
    /// <summary>
    /// Builds four checkable items whose initial state comes from _params, so it can only run after
    /// Initialize has set _params; each command copies its check state back into _params.
    /// </summary>
    private void InitMenu()
    {
        _drawTracks = new MenuAction()
        {
            IsCheckable = true,
            Header = Localization.Strings.Tracker.Visualisator.ShowTracks,
            IsChecked = _params.IsDrawTracks,
            Command = new RelayCommand(CbDrawTracksClick)
        };

        _drawZones = new MenuAction()
        {
            IsCheckable = true,
            Header = Localization.Strings.Tracker.Visualisator.ShowZones,
            IsChecked = _params.IsDrawZones,
            Command = new RelayCommand(CbDrawZonesClick)
        };

        _drawTrackObjects = new MenuAction()
        {
            IsCheckable = true,
            Header = Localization.Strings.Tracker.Visualisator.ShowObjects,
            IsChecked = _params.IsDrawTrackRects,
            Command = new RelayCommand(CbDrawTrackObjectsClick)
        };

        _showWarningMessages = new MenuAction()
        {
            IsCheckable = true,
            Header = Localization.Strings.Tracker.Visualisator.ShowWarningMessages,
            IsChecked = _params.ShowWarningMessages,
            Command = new RelayCommand(CbShowWarningMessagesClick)
        };

        // Groups the four items under one plugin folder and registers it with the host menu.
        MenuAction folder = new MenuAction(3, int.MaxValue - 1) { Header = Localization.Strings.Tracker.Visualisator.Tracking, IsPlugin = true };
        folder.Items.Add(_drawZones);
        folder.Items.Add(_drawTracks);
        folder.Items.Add(_drawTrackObjects);
        folder.Items.Add(_showWarningMessages);
        RegisterPluginMenuAction(folder);
    }
    #endregion //Menu

    private readonly Timer _forcedUpdateTimer;
    private readonly AlertListView alertHoldPanel;
    private readonly AlertListViewModel _alertList;

    /// <summary>
    /// Starts with no channel and empty trajectory and alert lists; the alert list view is bound to
    /// its view model here, before the host containers exist.
    /// </summary>
    public TrackerVisualiser(Guid id) : base(id)
    {
        _trajectories = new List<Trajectory>();
        _currChannelId = Guid.Empty;
        _alertEvents = new List<AlertItem>();

        // AutoReset is off, so the timer fires once per Start; ReDraw restarts it after every live
        // repaint.
        _forcedUpdateTimer = new Timer(FORCED_UPDATE_PERIOD.TotalMilliseconds) { AutoReset = false };
        _forcedUpdateTimer.Elapsed += ForcedUpdateTimer_Elapsed;

        alertHoldPanel = new AlertListView();
        _alertList = new AlertListViewModel();
        alertHoldPanel.DataContext = _alertList;
    }
    /// <summary>
    /// Reuses the host's params object, creating a default one if none exists, so the menu handlers
    /// write into the same object the host holds.
    /// </summary>
    public override void Initialize(Guid pluginId, IPluginClientToolSet pluginClientToolSet, IPluginVisualizerSet visualizerParams)
    {
        base.Initialize(pluginId, pluginClientToolSet, visualizerParams);
        PluginVisualizerParams p_visualizeParams = visualizerParams.VisualizeParams;
        if (p_visualizeParams.ParamsRef == null)
        {
            p_visualizeParams.ParamsRef = new TrackerVisualizerParams();
        }
        _params = (TrackerVisualizerParams)p_visualizeParams.ParamsRef;
        InitMenu();

        // Fixed tracker algorithm id, used with the plugin id to fetch this channel's settings.
        Guid algorithmID = Guid.Parse("86C4DA90-11F3-4EF6-9420-8EAEB1D565A0"); //id алгоритма трекерра               
        var pluginSettings = PluginClientToolset.ConfigReader.GetFullPluginSettingsForChannel(algorithmID, pluginId);
        // The as-cast yields null for any other settings type, and the null-conditionals on the
        // next line then leave _alerts null.
        Tracking.Common.TrackingChannelSettings settings = pluginSettings.channelSpecificSettings as Tracking.Common.TrackingChannelSettings;
        // An empty zone list is stored as null so the drawing code only has to test for null.
        _alerts = settings?.Alerts?.Count > 0 ? settings.Alerts : null;
        // In archive mode the interval is zero, so every event redraws at once.
        _minRedrawInterval = ArchiveMode ? TimeSpan.Zero : TimeSpan.FromSeconds(0.25);
        DrawPanel.AddVisual(drawingVisual);
        ControlsContrainer.Children.Add(alertHoldPanel);

        // Unsubscribed again in Release.
        ControlsContrainer.SizeChanged += ControlsContainer_SizeChanged;

        // MinValue makes the first ReDraw pass the throttle check.
        _prevDrawTime = DateTime.MinValue;
    }
    /// <summary>
    /// Events with an empty channel id are ignored. Track and alert events update state and then
    /// redraw; status events only reach the message list, only while warnings are enabled, and
    /// cause no redraw.
    /// </summary>
    public override void ProcessEvent(Guid channelId, Gardalor.RealTimeFrameProviding.RawEvent chEv, bool isAlarm)
    {
        if (channelId == Guid.Empty) return;
        if (_currChannelId == Guid.Empty)
        {
            _currChannelId = channelId;
            ReDraw();
        }
        if (chEv is Tracking.Common.Events.TrackResolveEvent)
        {
            ResolveTrack((Tracking.Common.Events.TrackResolveEvent)chEv);
            ReDraw();
        }
        else if (chEv is TrackAlertEvent)
        {
            TrackAlertEvent ev = (TrackAlertEvent)chEv;
            UpdateAlertList(ev);
            ReDraw();
        }
        else if (chEv is Tracking.Common.Events.StatusEvents.StatusEvent && _params.ShowWarningMessages)
        {
            _alertList.PutMessage((Tracking.Common.Events.StatusEvents.StatusEvent)chEv);
        }
    }
    /// <summary>
    /// Opening and closing a render context with nothing drawn empties the visual; the lists are
    /// kept, so the next ReDraw paints everything again.
    /// </summary>
    public override void Clear()
    {
        drawingVisual.RenderOpen().Close();
    }
    /// <summary>
    /// Detaches both handlers and disposes the timer before the base release.
    /// </summary>
    public override void Release()
    {
        ControlsContrainer.SizeChanged -= ControlsContainer_SizeChanged;
        _forcedUpdateTimer.Elapsed -= ForcedUpdateTimer_Elapsed;
        _forcedUpdateTimer.Dispose();
        base.Release();
    }
    /// <summary>
    /// Alarm-type alerts, and every alert in archive mode, are always appended. Other live alerts
    /// are deduplicated on zone, type and trajectory: a second matching alert is dropped while the
    /// first is still listed.
    /// </summary>
    private void UpdateAlertList(TrackAlertEvent ev)
    {
        if (ev.AlertType == AlertZoneType.Alarm || ArchiveMode)
        {
            _alertEvents.Add(new AlertItem(ev));
            return;
        }
        bool exists = _alertEvents.Any(alert =>
            alert.Event.AlertZoneID == ev.AlertZoneID
            && alert.Event.AlertType == ev.AlertType
            && alert.Event.TrajectoryId == ev.TrajectoryId);
        if (exists)
        {
            return;
        }
        _alertEvents.Add(new AlertItem(ev));
    }
    /// <summary>
    /// Example: live, last draw at t, an event at t+0.1s returns without painting; unless a later
    /// event arrives, that change waits for the timer at t+6s. Objects and tracks are drawn before
    /// CheckTimout, so an expired trajectory is painted once more in that frame.
    /// </summary>
    private void ReDraw()
    {

        DateTime now = DateTime.Now;
        if (now - _prevDrawTime < _minRedrawInterval)
            return;
        using (DrawingContext dc = this.drawingVisual.RenderOpen())
        {
            DrawObjects(dc);
            DrawTracks(dc);
            CheckTimout(_trajectories);
            DrawZones(dc);
            DrawAlerts(dc);
        }
        // Updated only after a real repaint, so throttled calls do not push the window forward.
        _prevDrawTime = now;
        if (ArchiveMode)
            return;
        // Stop then Start resets the countdown to a full six seconds; in archive mode the timer is
        // never started.
        _forcedUpdateTimer.Stop();
        _forcedUpdateTimer.Start();
    }
    /// <summary>
    /// Drawing reads the menu item's IsChecked directly, so the new setting shows at the next
    /// redraw.
    /// </summary>
    private void CbDrawTracksClick(object sender)
    {
        _params.IsDrawTracks = _drawTracks.IsChecked;
    }
    private void CbDrawZonesClick(object sender)
    {
        _params.IsDrawZones = _drawZones.IsChecked;
    }
    private void CbDrawTrackObjectsClick(object sender)
    {
        _params.IsDrawTrackRects = _drawTrackObjects.IsChecked;
    }
    /// <summary>
    /// Turning warnings off also empties the messages already in the list panel.
    /// </summary>
    private void CbShowWarningMessagesClick(object sender)
    {
        bool isChecked = _showWarningMessages.IsChecked;
        _params.ShowWarningMessages = isChecked;
        if (!isChecked)
            _alertList.Clear();
    }
    /// <summary>
    /// Converts the centre of each node to panel coordinates through GeometryHelper, then joins
    /// them.
    /// </summary>
    private static void DrawLine(DrawingContext dc, TrajectoryNode start, TrajectoryNode end, double panelWidth, double panelHeight, Pen pen)
    {
        Point p1 = GeometryHelper.GetAbsCenter(start, panelWidth, panelHeight);
        Point p2 = GeometryHelper.GetAbsCenter(end, panelWidth, panelHeight);
        dc.DrawLine(pen, p1, p2);
    }
    /// <summary>
    /// Skips trajectories that have an active alert, since DrawAlerts marks those with a red
    /// rectangle. The rectangle uses the last node, but the label comes from the last node created
    /// from a detection; a node without DetectionAndTrackingData gives an empty caption. The label
    /// is drawn 25 units above the rectangle's top edge.
    /// </summary>
    private void DrawObjects(DrawingContext dc)
    {
        if (!_drawTrackObjects.IsChecked) return;

        double width = DrawPanel.PanelWidth;
        double height = DrawPanel.PanelHeight;
        foreach (Trajectory trajectory in _trajectories)
        {
            if (trajectory.Nodes.Count == 0) continue;

            if (_alertEvents.Any(alert => !alert.IsCooldown && alert.Event.TrajectoryId == trajectory.Id))
                continue;
            TrajectoryNode node = Trajectory.GetLastNodeCreatedFromDetection(trajectory);
            string caption = (node.Data as DetectionAndTrackingData)?.RawLabel ?? string.Empty;
            Rect rect = GeometryHelper.GetRect(trajectory.Nodes.Last(), width, height);
            Pen pen = StyleHelper.GetPen(caption);
            dc.DrawRectangle(null, pen, rect);
            Typeface typeface = new Typeface(StyleDictionary.RegularFontFamily.Source);
            FormattedText text = new FormattedText(StyleHelper.GetDisplayName(caption), System.Globalization.CultureInfo.CurrentCulture, System.Windows.FlowDirection.LeftToRight, typeface, 20, pen.Brush);
            dc.DrawText(text, new Point(rect.X, rect.Y - 25));
        }
    }
    /// <summary>
    /// A track needs at least two nodes. Its colour comes from its id, but a Stuck status overrides
    /// it with red and Returned with white. Consecutive nodes are joined, and a dot of radius 3
    /// marks the last node.
    /// </summary>
    private void DrawTracks(DrawingContext dc)
    {
        if (!_drawTracks.IsChecked) return;

        double width = DrawPanel.PanelWidth;
        double height = DrawPanel.PanelHeight;
        foreach (Trajectory trajectory in _trajectories)
        {
            if (trajectory.Nodes.Count < 2)
                continue;
            Guid guid = trajectory.Id;
            Pen pen = new Pen(new SolidColorBrush(GetColorFromGuid(guid)), 2);

            if (trajectory.StuckStatus == StuckStatus.Stuck)
                pen = new Pen(new SolidColorBrush(Colors.Red), 2);
            if (trajectory.StuckStatus == StuckStatus.Returned)
                pen = new Pen(new SolidColorBrush(Colors.White), 2);
            for (int i = 0; i < trajectory.Nodes.Count - 1; i++)
            {
                DrawLine(dc, trajectory.Nodes[i], trajectory.Nodes[i + 1], width, height, pen);
            }
            Point p0 = GeometryHelper.GetAbsCenter(trajectory.Nodes[trajectory.Nodes.Count - 1], width, height);
            dc.DrawEllipse(pen.Brush, pen, p0, 3, 3);
        }
    }
    /// <summary>
    /// Drops trajectories whose PrevDrawTime is more than six seconds old; a track last resolved at
    /// t is removed by the first check after t+6s. The matches are copied with ToList first,
    /// because removing from the list while the Where query is still enumerating it would throw.
    /// </summary>
    private static void CheckTimout(List<Trajectory> trajectories)
    {
        DateTime now = DateTime.Now;
        List<Trajectory> toRemove = trajectories.Where(i => i.PrevDrawTime + FORCED_UPDATE_PERIOD < now).ToList();
        foreach (Trajectory tr in toRemove)
            trajectories.Remove(tr);
    }
    /// <summary>
    /// Events without a trajectory are ignored. The merge into _trajectories is done by
    /// GeometryHelper, and the stamp set afterwards is what CheckTimout measures age from.
    /// </summary>
    private void ResolveTrack(Tracking.Common.Events.TrackResolveEvent ev)
    {
        Trajectory traj = ev.Trajectory;
        if (traj == null)
            return;
        GeometryHelper.UpdateTrajectoriesNodes(traj, _trajectories);
        traj.PrevDrawTime = DateTime.Now;
    }
    /// <summary>
    /// Expects at least one point. It starts from the last point, so the first segment closes the
    /// polygon. Every edge is stroked with both zone pens for the given selection state.
    /// </summary>
    private void DrawZonePolygon(DrawingContext dc, AlertZone zone, bool isSelected)
    {
        Pen p1 = GeometryHelper.GetZonePen(isSelected, true);
        Pen p2 = GeometryHelper.GetZonePen(isSelected, false);
        double pw = DrawPanel.PanelWidth;
        double ph = DrawPanel.PanelHeight;
        System.Windows.Point pPrev = GeometryHelper.ToAbsolute(zone.Points[zone.Points.Count - 1], pw, ph);
        foreach (Point pt in zone.Points)
        {
            System.Windows.Point p = GeometryHelper.ToAbsolute(pt, pw, ph);
            dc.DrawLine(p1, pPrev, p);
            dc.DrawLine(p2, pPrev, p);
            pPrev = p;
        }
    }
    /// <summary>
    /// Line zones use only their first two points; null or shorter point lists draw nothing. Each
    /// arrow from DrawArrowHelper is three segments, and each is stroked with both pens.
    /// </summary>
    private void DrawLine(DrawingContext dc, AlertZone zone, bool isSelected)
    {
        bool zoneValid = zone?.Points != null && zone.Points.Count > 1;
        if (!zoneValid) return;
        Pen p1 = GeometryHelper.GetZonePen(isSelected, true);
        Pen p2 = GeometryHelper.GetZonePen(isSelected, false);
        double pw = DrawPanel.PanelWidth;
        double ph = DrawPanel.PanelHeight;
        Point p0 = GeometryHelper.ToAbsolute(zone.Points[0], pw, ph);
        Point p1p = GeometryHelper.ToAbsolute(zone.Points[1], pw, ph);
        dc.DrawLine(p1, p0, p1p);
        dc.DrawLine(p2, p0, p1p);
        Point p11 = new Point();
        Point p12 = new Point();
        Point p13 = new Point();
        Point p21 = new Point();
        Point p22 = new Point();
        Point p23 = new Point();
        // Direction DirectionSecond draws only the second arrow and DirectionOne only the first.
        // Both draws both.
        if (zone.Direction != AlertZoneDirection.DirectionSecond)
        {
            DrawArrowHelper.GetArrowCrd(true, p0.X, p0.Y, p1p.X, p1p.Y, ref p11, ref p12, ref p21, ref p22, ref p13, ref p23);
            dc.DrawLine(p1, p11, p12);
            dc.DrawLine(p1, p21, p22);
            dc.DrawLine(p1, p13, p23);
            dc.DrawLine(p2, p11, p12);
            dc.DrawLine(p2, p21, p22);
            dc.DrawLine(p2, p13, p23);
        }
        if (zone.Direction != AlertZoneDirection.DirectionOne)
        {
            DrawArrowHelper.GetArrowCrd(false, p0.X, p0.Y, p1p.X, p1p.Y, ref p11, ref p12, ref p21, ref p22, ref p13, ref p23);
            dc.DrawLine(p1, p11, p12);
            dc.DrawLine(p1, p21, p22);
            dc.DrawLine(p1, p13, p23);
            dc.DrawLine(p2, p11, p12);
            dc.DrawLine(p2, p21, p22);
            dc.DrawLine(p2, p13, p23);
        }
    }
    /// <summary>
    /// Draws every configured zone unselected; DrawAlerts later redraws the alerted ones as
    /// selected on top.
    /// </summary>
    private void DrawZones(DrawingContext dc)
    {
        if (_alerts == null) return;
        if (!_drawZones.IsChecked)
            return;
        foreach (TrackingAlertZone zone in _alerts)
            DrawZone(dc, zone, false);
    }
    /// <summary>
    /// IsZoneAlert chooses between a closed polygon and a directional line.
    /// </summary>
    private void DrawZone(DrawingContext dc, AlertZone zone, bool isSelected)
    {
        if (dc == null) return;
        if (zone == null) return;
        if (zone.IsZoneAlert)
            DrawZonePolygon(dc, zone, isSelected);
        else
            DrawLine(dc, zone, isSelected);
    }
    /// <summary>
    /// The Iface values are fractions of the panel: XIface 0.25 on an 800-wide panel puts x at 200.
    /// </summary>
    private void DrawAlertEvent(DrawingContext dc, TrackAlertEvent evnt)
    {
        if (dc == null) return;
        double pw = DrawPanel.PanelWidth;
        double ph = DrawPanel.PanelHeight;
        double w = evnt.WIface * pw;
        double h = evnt.HIface * ph;
        double x = evnt.XIface * pw;
        double y = evnt.YIface * ph;
        Rect rect = new Rect(x, y, w, h);
        dc.DrawRectangle(null, redLine, rect);
    }
    /// <summary>
    /// Distinct zone ids mean each alerted zone is highlighted once, and an id with no matching
    /// zone gives null, which DrawZone ignores. The ids are collected before the cooldown pass, so
    /// a zone whose alert expires now is still highlighted in this frame.
    /// </summary>
    private void DrawAlerts(DrawingContext dc)
    {
        HashSet<Guid> alertHashSet = new HashSet<Guid>(_alertEvents.Select(alert => alert.Event.AlertZoneID));

        foreach (Guid alertZoneId in alertHashSet)
        {
            DrawZone(dc, _alerts?.SingleOrDefault(a => a.ZoneId == alertZoneId), true);
        }
        // Iterating backwards keeps RemoveAt from shifting entries that have not been visited yet.
        for (int i = _alertEvents.Count - 1; i >= 0; --i)
        {
            AlertItem alert = _alertEvents[i];
            if (alert.IsCooldown)
                _alertEvents.RemoveAt(i);
            else
                DrawAlertEvent(dc, alert.Event);
        }
    }
    /// <summary>
    /// Below 370 wide the alert panel is hidden; otherwise it takes the full height and the width
    /// minus 30, so a 1000-wide container gives a 970-wide panel.
    /// </summary>
    private void ControlsContainer_SizeChanged(object sender, SizeChangedEventArgs e)
    {
        Panel panel = (Panel)sender;
        if (panel == null) return;
        if (panel.ActualWidth < 370)
        {
            alertHoldPanel.Visibility = Visibility.Collapsed;
        }
        else
        {
            alertHoldPanel.Visibility = Visibility.Visible;
            alertHoldPanel.Height = panel.ActualHeight;
            alertHoldPanel.Width = panel.ActualWidth - 30;
        }
    }
    /// <summary>
    /// Runs on a timer thread, and the DrawingVisual belongs to the UI thread, so the redraw goes
    /// through InvokeIfRequired.
    /// </summary>
    private void ForcedUpdateTimer_Elapsed(object sender, ElapsedEventArgs e)
    {
        if (ArchiveMode)
            return;
        Invoking.InvokeIfRequired(InvokeRedraw);
    }
    /// <summary>
    /// Clearing _prevDrawTime bypasses the throttle. ReDraw then restarts the timer, so the live
    /// view repaints at least every six seconds.
    /// </summary>
    private void InvokeRedraw()
    {
        _prevDrawTime = DateTime.MinValue;
        CheckTimout(_trajectories);
        ReDraw();
    }

    /// <summary>
    /// The first four bytes of the id, read as an ARGB integer, give the RGB channels, and alpha is
    /// fixed at 200. A track therefore keeps the same colour on every redraw.
    /// </summary>
    private static Color GetColorFromGuid(Guid guid)
    {
        System.Drawing.Color id = System.Drawing.Color.FromArgb(BitConverter.ToInt32(guid.ToByteArray(), 0));
        return Color.FromArgb(200, id.R, id.G, id.B);
    }
    #region HoldWidget
    /// <summary>
    /// Time of the last real repaint, which ReDraw compares against _minRedrawInterval.
    /// </summary>
    private DateTime _prevDrawTime;
    #endregion HoldWidget
    /// <summary>
    /// Re-checks the three drawing options and pushes them into _params; the warning-messages
    /// setting is left as it is.
    /// </summary>
    protected override void ResetMenuChecks()
    {
        _drawTracks.IsChecked = true;
        _drawZones.IsChecked = true;
        _drawTrackObjects.IsChecked = true;
        CbDrawTracksClick(null);
        CbDrawZonesClick(null);
        CbDrawTrackObjectsClick(null);
    }
}
