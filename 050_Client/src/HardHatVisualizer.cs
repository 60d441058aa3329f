/*
 * Draws the hard hat overlay (alert zones and object boxes) onto a DrawingVisual and keeps a timed
 * list of recent alerts. Initialize must run first because it sets the drawing panel, the settings
 * object, the zones and the menu that ProcessEvent and Refresh use. Each event prunes stale
 * alerts, may add one, may restart the expiry timer and redraws. The timer prunes again and
 * redraws on the visual's dispatcher. _lockObject guards _alerts and _objInfos, which both the
 * event path and the thread-pool timer callback touch.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Gardalor;
using Gardalor.GUI;
using CommonTools.Algorithms.Tracking;
using HardHatDetection.Client;
using HardHatDetection.Common;
using HardHatDetection.Common.TrajectoryStates;
using HardHatDetection.Common.Events;
using System.Windows;
using System.Windows.Media;
using System.Windows.Controls;
using System.Timers;
using Localization;

class HardHatVisualizer : PluginVisualiser
{
    private readonly DrawingVisual _drawingVisual;

    private List<AlertZone> _alertZones;

    /// <summary>
    /// One-shot expiry timer that is restarted whenever a new alert arrives. When it fires, it
    /// drops alerts older than _reductionTimeout and redraws.
    /// </summary>
    private readonly Timer _statusReductor;
    /// <summary>
    /// Recent alerts with their arrival times; read or changed only under _lockObject.
    /// </summary>
    private readonly List<TimedTrajectory> _alerts;
    private readonly object _lockObject;
    /// <summary>
    /// An alert survives while its timestamp plus this span is not earlier than the current UTC
    /// time.
    /// </summary>
    private static readonly TimeSpan _reductionTimeout = TimeSpan.FromSeconds(3);

    /// <summary>
    /// Boxes from the last combine; the list is replaced as a whole, never edited in place.
    /// </summary>
    private IReadOnlyList<SafetyGearTrajectoryState> _objInfos;

    private IDrawingPanel _drawingPanel;

    private VisualizerParams _visualizerParams;

    private readonly HardHatViewModel _statusControl;
    private readonly StatusPanel _alarmControl;

    private MenuAction _showWarningMessagesMenuButton;

    public override DrawingVisual GetVisual()
    {
        return _drawingVisual;
    }


    public HardHatVisualizer(Guid channelGuid)
        : base(channelGuid)
    {
        _drawingVisual = new DrawingVisual();
        _lockObject = new object();

        _alertZones = null;
        _alerts = new List<TimedTrajectory>();

        // AutoReset is false, so each Start yields at most one Elapsed.
        _statusReductor = new Timer(_reductionTimeout.TotalMilliseconds)
        {
            AutoReset = false,
        };
        _statusReductor.Elapsed += _statusReductorOnElapsed;

        _objInfos = new List<SafetyGearTrajectoryState>();

        _alarmControl = new StatusPanel();
        _statusControl = new HardHatViewModel();
        _alarmControl.DataContext = _statusControl;
    }

    public override void Initialize(Guid channelId, IPluginClientToolSet clientToolSet, IPluginVisualizerSet visualizerSet)
    {
        base.Initialize(channelId, clientToolSet, visualizerSet);
        _drawingPanel = visualizerSet.DrawingPanel;
        _drawingPanel.AddVisual(_drawingVisual);

        ControlsContrainer.Children.Add(_alarmControl);

        var genSet = visualizerSet.VisualizeParams;
        // The first time there are no stored params, so defaults are created. Because genSet keeps
        // this same object, later menu toggles persist through it.
        if (genSet.ParamsRef == null)
        {
            genSet.ParamsRef = new VisualizerParams();
        }
        _visualizerParams = (VisualizerParams)genSet.ParamsRef;

        // Settings are looked up by this fixed plugin id for the channel. If they are not
        // ChannelSpecificSettings, _alertZones stays null and null is passed to DrawAlertZones.
        var hardHatDetectionGuid = Guid.Parse("AC4507D5-3F91-43B2-BD43-7832E7A984AD");
        var settings = PluginClientToolset.ConfigReader.GetFullPluginSettingsForChannel(hardHatDetectionGuid, channelId);
        var channelSettings = settings.channelSpecificSettings as ChannelSpecificSettings;
        if (channelSettings != null)
        {
            _alertZones = channelSettings.AlertInfos.Select(info => info.AlertZone).ToList();
        }

        SetupMenu();

        // Subscribed here and removed in Release so the handler does not outlive the visualizer.
        ControlsContrainer.SizeChanged += ControlsContrainerOnSizeChanged;
    }

    private void ControlsContrainerOnSizeChanged(object sender, SizeChangedEventArgs sizeChangedEventArgs)
    {
        var parentControl = (Panel)sender;
        // A null sender ends the handler without changing the panel.
        if (parentControl == null)
        {
            return;
        }

        // Below 370 px the status panel is hidden; otherwise it fills the container height and the
        // width minus 30, e.g. 800 becomes 770.
        if (parentControl.ActualWidth < 370)
        {
            _alarmControl.Visibility = Visibility.Collapsed;
        }
        else
        {
            _alarmControl.Visibility = Visibility.Visible;
            _alarmControl.Height = parentControl.ActualHeight;
            _alarmControl.Width = parentControl.ActualWidth - 30;
            Refresh();
        }
    }

    public override void ProcessEvent(Guid channelId, Gardalor.RealTimeFrameProviding.RawEvent channelEvent, bool isAlarm)
    {
        // update alerts
        _statusReductorOnElapsed();

        bool newAlert;
        lock (_lockObject)
        {
            // The result only decides whether the expiry timer is restarted below.
            newAlert = SafetyGearOverlay.TryAddEventToAlerts(channelEvent, _alerts);
        }

        // update timeout
        if (newAlert && !ArchiveMode)
        {
            // Stop then Start resets the countdown, so the timer fires a full timeout after the
            // latest new alert.
            _statusReductor.Stop();
            _statusReductor.Start();
        }

        // update rects
        if (_visualizerParams.ShowObjRects && channelEvent is TrajectoryStateVisualizationEvent)
        {
            lock (_lockObject)
            {
                _objInfos = SafetyGearOverlay.CombineAllBoxes(channelEvent, _alerts);
            }
        }

        // redraw
        Refresh();

        // update status
        if (_visualizerParams.ShowWarningMessages && channelEvent is StatusEvent)
            _statusControl.SetViewWarningMode((StatusEvent)channelEvent);
    }

    /// <summary>
    /// RenderOpen replaces the whole content of the visual on every call. Zones are drawn in
    /// archive mode regardless of the setting, while boxes are never drawn in archive mode.
    /// </summary>
    private void Refresh()
    {
        var size = new Size(_drawingPanel.PanelWidth, _drawingPanel.PanelHeight);
        using (var dc = _drawingVisual.RenderOpen())
        {
            if (ArchiveMode || _visualizerParams.ShowAlertZones)
            {
                lock (_lockObject)
                {
                    SafetyGearOverlay.DrawAlertZones(dc, size, _alertZones, _alerts, !ArchiveMode);
                }
            }
            if (!ArchiveMode && _visualizerParams.ShowObjRects)
            {
                SafetyGearOverlay.DrawSafetyGearStates(dc, size, _objInfos);
            }
        }
    }

    public override void Clear()
    {
        // Opening and closing without drawing leaves the visual empty.
        _drawingVisual.RenderOpen().Close();
    }

    public override void Release()
    {
        // Stopping and unsubscribing before Dispose prevents a further prune and redraw after
        // release.
        _statusReductor.Stop();
        _statusReductor.Elapsed -= _statusReductorOnElapsed;
        _statusReductor.Dispose();
        ControlsContrainer.SizeChanged -= ControlsContrainerOnSizeChanged;

        base.Release();
    }

    private void _showWarningMessagesMenuButton_OnClick(object obj)
    {
        // IsChecked is read after the item toggles. Turning the option off hides the warning at
        // once, while turning it on waits for the next StatusEvent.
        var newVal = _showWarningMessagesMenuButton.IsChecked;
        _visualizerParams.ShowWarningMessages = newVal;

        if (!newVal)
        {
            _statusControl.HideWarningControl();
        }
    }

    private void SetupMenu()
    {
        // These two items flip the stored flag instead of reading IsChecked, then redraw
        // immediately.
        var showObjRectsMenu = new MenuAction(null)
        {
            IsCheckable = true,
            Header = Strings.Plugins.HardHatDetection.ShowObjRects,
            IsChecked = _visualizerParams.ShowObjRects,
            Command = new RelayCommand(delegate (object param)
            {
                _visualizerParams.ShowObjRects = !_visualizerParams.ShowObjRects;
                Refresh();
            })
        };
        var showAlertMenu = new MenuAction(null)
        {
            IsCheckable = true,
            Header = Strings.Plugins.HardHatDetection.ShowAlertZones,
            IsChecked = _visualizerParams.ShowAlertZones,
            Command = new RelayCommand(delegate (object param)
            {
                _visualizerParams.ShowAlertZones = !_visualizerParams.ShowAlertZones;
                Refresh();
            }),
        };

        var parentMenu = new MenuAction(3, int.MaxValue - 1, null)
        {
            Header = Strings.Plugins.HardHatDetection.DetectorTitle,
            IsPlugin = true,
        };
        _showWarningMessagesMenuButton = new MenuAction(null)
        {
            IsCheckable = true,
            Header = Strings.Tracker.Visualisator.ShowWarningMessages,
            IsChecked = _visualizerParams.ShowWarningMessages,
            Command = new RelayCommand(_showWarningMessagesMenuButton_OnClick)
        };
        parentMenu.Items.Add(showObjRectsMenu);
        parentMenu.Items.Add(showAlertMenu);
        parentMenu.Items.Add(_showWarningMessagesMenuButton);

        RegisterPluginMenuAction(parentMenu);
    }

    /// <summary>
    /// Removes expired alerts, e.g. one stamped 10:00:00 goes once the time is past 10:00:03.
    /// </summary>
    private void _statusReductorOnElapsed()
    {
        lock (_lockObject)
        {
            var expiredTime = DateTime.UtcNow;
            _alerts.RemoveAll(a => a.timestamp + _reductionTimeout < expiredTime);
        }
    }

    /// <summary>
    /// Elapsed runs on a thread-pool thread, so the redraw is queued to the visual's dispatcher,
    /// which owns the DrawingVisual.
    /// </summary>
    private void _statusReductorOnElapsed(object sender, ElapsedEventArgs elapsedEventArgs)
    {
        _statusReductorOnElapsed();
        _drawingVisual.Dispatcher.BeginInvoke(new Action(Refresh));
    }
}
