/*
 * Client-side visualiser for people counting. It shows in and out counters in a control inside
 * ControlsContrainer, and uses DrawingHelper to draw the line, trajectories, contours and an
 * optional depth map. All server traffic goes through VisualizerCommandHandler, and ProcessEvent
 * both reacts to incoming events and flushes pending work set by menu toggles, Clear and
 * keep-alives. Initial counters and line coordinates are requested again on every event until
 * their reply events arrive. Ten rapid clicks on the container ask the server to enable debug. In
 * archive mode the constructor, Initialize and ProcessEvent do nothing.
 */
using System;
using System.IO;
using System.Timers;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using Gardalor;
using Gardalor.Analysis.TrackerNS;
using Gardalor.GUI;
using Gardalor.IO;
using Gardalor.RealTimeFrameProviding;
using GUISDK.Helpers;
using Localization;
using PeopleCounting3D.Client.GUI;
using PeopleCounting3D.Common;
using PeopleCounting3D.Common.Events;
using ImageData = Gardalor.ImageData;

namespace PeopleCounting3D.Client
{
	public sealed class Visualizer : PluginVisualiser
	{
		/// <summary>
		/// None: DrawingHelper adds its own visual to the drawing panel.
		/// </summary>
		public override DrawingVisual GetVisual() => null;

		private readonly VisualizerCommandHandler _commandHandler;
		private readonly DrawingHelper _drawingHelper;
		private readonly PeopleCounting3dControl _visualizerControl;
		private readonly PeopleCounting3dViewModel _visualizerControlVm;
		private bool _initialCountReceived;
		private bool _initialLineCoordinatesRecieved;
		/// <summary>
		/// Set by Clear and acted on at the start of the next ProcessEvent, so the drawing is
		/// cleared on the event path.
		/// </summary>
		private bool _needToClear;
		private bool _visualsUpdateReceived;
		/// <summary>
		/// Raised at startup, by the trajectory and contour toggles and by keep-alives. It is
		/// consumed at the top of ProcessEvent, so at most one enable command goes out per event.
		/// </summary>
		private bool _needToSendEnableVisualsCommand;
		private VisualizerParams _visualizerParams;
		/// <summary>
		/// The last lists are kept so that a depth-map debug event can redraw the overlay together
		/// with them.
		/// </summary>
		private Contour[] _lastContours;
		private Trajectory[] _lastTrajectories;
		private ImageData _lastDmImage;

		/// <summary>
		/// Showing only the line does not count as visuals being enabled.
		/// </summary>
		private bool VisualsEnabled =>
			_visualizerParams != null && (_visualizerParams.ShowTrajectories || _visualizerParams.ShowContours);

		private const int MouseClickCountForDebug = 10;
		/// <summary>
		/// Marked volatile because System.Timers.Timer raises Elapsed on a thread-pool thread,
		/// while clicks arrive on the UI thread.
		/// </summary>
		private volatile int _mouseClickCount;
		private readonly Timer _mouseClickIntervalTimer;
		private readonly DebugMenuViewModel _debugMenuViewModel;

		public Visualizer(Guid analystPluginId)
			: base(analystPluginId)
		{
			if (ArchiveMode)
				return;

			_commandHandler = new VisualizerCommandHandler(analystPluginId);
			_drawingHelper = new DrawingHelper();

			_visualizerControl = new PeopleCounting3dControl();
			_visualizerControlVm = new PeopleCounting3dViewModel();
			_visualsUpdateReceived = false;

			// A one-shot one-second timer that is restarted on each click. A one-second pause
			// resets the count, so the ten clicks must each follow the previous one within a
			// second.
			_mouseClickIntervalTimer = new Timer(1000) { AutoReset = false };
			_mouseClickIntervalTimer.Elapsed += MouseClickIntervalTimerOnElapsed;
			_debugMenuViewModel = new DebugMenuViewModel();
			_debugMenuViewModel.StartDepthMapReceive += ToggleShowDepthMap;
			_debugMenuViewModel.DisableDebug += DisableDebug;
		}

		public override void Initialize(Guid channelId, IPluginClientToolSet pluginClientToolset, IPluginVisualizerSet visualizerSet)
		{
			base.Initialize(channelId, pluginClientToolset, visualizerSet);
			if (ArchiveMode)
				return;

			PluginVisualizerParams pluginVisualizerParams = visualizerSet.VisualizeParams;
			// The params object is created on first use and stored back into the set, so later
			// toggles change that shared object.
			if (pluginVisualizerParams.ParamsRef == null)
			{
				pluginVisualizerParams.ParamsRef = new VisualizerParams();
			}

			_visualizerParams = (VisualizerParams)pluginVisualizerParams.ParamsRef;
			// Flags restored from saved params schedule an enable command for the first event.
			if (VisualsEnabled)
			{
				_needToSendEnableVisualsCommand = true;
			}

			_commandHandler.Initialize(pluginClientToolset, channelId);
			_drawingHelper.Initialize(visualizerSet.DrawingPanel);
			InitializeCountersControls();
			InitializeMenuActions();
			ControlsContrainer.SizeChanged += ControlsContrainer_SizeChanged;
			ControlsContrainer.PreviewMouseDown += OnMouseDown;
			// The reply arrives as a DebugStatus event, which builds the debug menu.
			_commandHandler.RequestDebugStatus();
		}

		private void ControlsContrainer_SizeChanged(object sender, SizeChangedEventArgs e)
		{
			Panel panel = (Panel)sender;
			if (panel == null)
			{
				return;
			}

			// Below 370 px of width the counter control is hidden. Otherwise it takes the full
			// width and the height minus 30, so an 800x400 panel gives 800x370.
			if (panel.ActualWidth < 370)
			{
				_visualizerControl.Visibility = Visibility.Collapsed;
				return;
			}

			_visualizerControl.Visibility = Visibility.Visible;
			_visualizerControl.Height = Math.Max(0, panel.ActualHeight - 30);
			_visualizerControl.Width = panel.ActualWidth;
			// Drops the cached depth map; later frames draw without it until a new debug event
			// arrives.
			_lastDmImage = null;
		}

		private void InitializeMenuActions()
		{
			var toggleTrajectoriesMa = new MenuAction
			{
				IsCheckable = true,
				Header = Localization.Strings.Plugins.PeopleCounting3D.ShowTrajectories,
				IsChecked = _visualizerParams.ShowTrajectories,
				Command = new RelayCommand(ToggleShowTrajectories)
			};

			var toggleContoursMa = new MenuAction
			{
				IsCheckable = true,
				Header = Localization.Strings.Plugins.PeopleCounting3D.ShowContours,
				IsChecked = _visualizerParams.ShowContours,
				Command = new RelayCommand(ToggleShowContours)
			};

			var toggleLineMa = new MenuAction
			{
				IsCheckable = true,
				Header = Localization.Strings.Plugins.PeopleCounting3D.ShowLine,
				IsChecked = _visualizerParams.ShowLine,
				Command = new RelayCommand(ToggleShowLine)
			};

			var pc3DPlugin = new MenuAction(3, Int32.MaxValue - 1)
			{
				Header = Localization.Strings.Plugins.PeopleCounting3D.Pc3DTitle,
				IsPlugin = true
			};
			pc3DPlugin.Items.Add(toggleTrajectoriesMa);
			pc3DPlugin.Items.Add(toggleContoursMa);
			pc3DPlugin.Items.Add(toggleLineMa);

			RegisterPluginMenuAction(pc3DPlugin);
		}

		private void InitializeDebugMenuActions()
		{
			var buttonTemplate = new ResourceDictionary
			{
				Source = new Uri("pack://application:,,,/PeopleCounting3D.Client;component/GUI/MenuItemTemplate.xaml", UriKind.RelativeOrAbsolute)
			};

			MenuAction debugMa = new MenuAction()
			{
				IsCheckable = false,
				Template = (ControlTemplate)buttonTemplate["MenuItemTemplate"]
			};

			// Applying the template first creates the DebugMenuControl, so the lookup can find it
			// and bind the view model.
			debugMa.ApplyTemplate();

			var dmc = debugMa.GetChildOfType<DebugMenuControl>();
			dmc.DataContext = _debugMenuViewModel;

			MenuAction debugPlugin = new MenuAction(3, Int32.MaxValue - 1)
			{
				Header = "PC3D Debug",
				IsPlugin = true
			};
			debugPlugin.Items.Add(debugMa);

			RegisterPluginMenuAction(debugPlugin);
		}

		private void MouseClickIntervalTimerOnElapsed(object sender, ElapsedEventArgs elapsedEventArgs)
		{
			_mouseClickCount = 0;
		}

		private void OnMouseDown(object sender, System.Windows.Input.MouseButtonEventArgs mouseButtonEventArgs)
		{
			++_mouseClickCount;
			// Fires at the tenth click and on every later click before the count resets, each time
			// sending the command and adding a message.
			if (_mouseClickCount >= MouseClickCountForDebug)
			{
				_commandHandler.SendDebugStatusCommand(true);
				var messageTextBlock = new TextBlock()
				{
					Text = "Debug enabled! Please, restart client app.",
					Background = new SolidColorBrush(Colors.White)
				};
				ControlsContrainer.Children.Add(messageTextBlock);
			}
			// Stop followed by Start restarts the one-second window.
			_mouseClickIntervalTimer.Stop();
			_mouseClickIntervalTimer.Start();
			_lastDmImage = null;
		}

		private void InitializeCountersControls()
		{
			_visualizerControl.DataContext = _visualizerControlVm;
			_visualizerControlVm.PeopleCountingVariant = PeopleCountingVariant.Light;
			ControlsContrainer.Children.Add(_visualizerControl);
		}

		/// <summary>
		/// Copies all three saved flags into the drawer; this runs once, on the first visuals
		/// event.
		/// </summary>
		private void EnableVisuals()
		{
			_drawingHelper.ShowContours = _visualizerParams.ShowContours;
			_drawingHelper.ShowTrajectories = _visualizerParams.ShowTrajectories;
			_drawingHelper.ShowLine = _visualizerParams.ShowLine;
		}

		public override void ProcessEvent(Guid channelId, RawEvent chEv, bool isAlarm)
		{
			if (ArchiveMode)
				return;

			// Pending commands and a pending clear are handled before the event itself, so a
			// requested clear comes before any redraw from the same event.
			if (_needToSendEnableVisualsCommand)
			{
				_commandHandler.SendEnableVisualsCommand();
				_needToSendEnableVisualsCommand = false;
			}

			if (_needToClear)
			{
				_drawingHelper.InternalClear();
				_needToClear = false;
			}

			// Sent on every event until the matching reply sets the flag.
			if (!_initialCountReceived)
			{
				_commandHandler.RequestInitialCounterValues();
			}

			if (!_initialLineCoordinatesRecieved)
			{
				_commandHandler.RequestLineCoordinates();
			}

			if (chEv is CountersUpdatedEvent cuEv)
			{
				_initialCountReceived = true;
				UpdateCounters(cuEv.InCount, cuEv.OutCount);
			}

			if (chEv is VisualsUpdatedEvent vuEv)
			{
				if (!_visualsUpdateReceived)
				{
					EnableVisuals();
					_visualsUpdateReceived = true;
				}

				// _lastDmImage is null unless a debug depth map has been received, in which case
				// it is drawn with the debug menu's opacity.
				_drawingHelper.UpdateVisuals(vuEv.Trajectories, vuEv.Contours, _lastDmImage, _debugMenuViewModel.DepthMapOpacity);

				_lastContours = vuEv.Contours;
				_lastTrajectories = vuEv.Trajectories;
			}

			if (chEv is VisualsUpdatedDebugEvent vudEv)
			{
				_lastDmImage = vudEv.ConvertToImageData();
				_drawingHelper.UpdateVisuals(_lastTrajectories, _lastContours, _lastDmImage, _debugMenuViewModel.DepthMapOpacity);
				if (_debugMenuViewModel.ShouldSaveDepthMap
					&& !string.IsNullOrEmpty(_debugMenuViewModel.DepthMapSavePath))
				{
					// Saves the map as a PNG named by its timestamp ticks, only when saving is on
					// and a path is set.
					ImageFileWriter.Save(_lastDmImage, Path.Combine(_debugMenuViewModel.DepthMapSavePath, $"{_lastDmImage.Timestamp.Ticks}.png"));
				}
			}

			// Keep-alives send the enable command again while trajectories or contours are shown.
			if (chEv is KeepAliveDueEvent && VisualsEnabled)
			{
				_needToSendEnableVisualsCommand = true;
			}

			if (chEv is LineCoordinatesChangedEvent lcEv)
			{
				_drawingHelper.SetLineCoordinates(lcEv.P1, lcEv.P2);
				// Redraws immediately with null lists, so the trajectory, contour and depth-map
				// layers stay blank until the next visuals event.
				_drawingHelper.UpdateVisuals(null, null, null, 230);
				_initialLineCoordinatesRecieved = true;
			}

			if (chEv is ConnectionEstablishedEvent)
			{
				_visualizerControlVm.WarningText = "";
			}

			if (chEv is ConnectionLostEvent)
			{
				_visualizerControlVm.WarningText = Localization.Strings.Plugins.PeopleCounting3D.DmConnectionLost;
			}

			if (chEv is DebugStatus dbgStatus
				&& dbgStatus.IsDebugEnabled)
			{
				InitializeDebugMenuActions();
			}
		}

		private void ToggleShowTrajectories(object o)
		{
			// The command is scheduled only if trajectories or contours remain on; turning both
			// off sends nothing.
			_visualizerParams.ShowTrajectories = !_visualizerParams.ShowTrajectories;
			_drawingHelper.ShowTrajectories = _visualizerParams.ShowTrajectories;
			if (VisualsEnabled)
			{
				_needToSendEnableVisualsCommand = true;
			}
		}

		private void ToggleShowDepthMap()
		{
			_commandHandler.SendEnableDepthMapCommand(_debugMenuViewModel.ShouldShowCutMap ? DepthMapType.Cut : DepthMapType.Raw);
		}

		private void DisableDebug()
		{
			_commandHandler.SendDebugStatusCommand(false);
		}

		private void ToggleShowContours(object o)
		{
			_visualizerParams.ShowContours = !_visualizerParams.ShowContours;
			_drawingHelper.ShowContours = _visualizerParams.ShowContours;
			if (VisualsEnabled)
			{
				_needToSendEnableVisualsCommand = true;
			}
		}

		private void ToggleShowLine(object o)
		{
			// Sends no command; the change shows on the next redraw.
			_visualizerParams.ShowLine = !_visualizerParams.ShowLine;
			_drawingHelper.ShowLine = _visualizerParams.ShowLine;
		}

		private void UpdateCounters(long inCount, long outCount)
		{
			_visualizerControlVm.InPeopleCount = inCount.ToString();
			_visualizerControlVm.OutPeopleCount = outCount.ToString();
		}

		/// <summary>
		/// Defers the drawing clear to the next ProcessEvent and drops the cached depth map.
		/// </summary>
		public override void Clear()
		{
			_needToClear = true;
			_lastDmImage = null;
		}

		/// <summary>
		/// Unsubscribes every handler added earlier and empties the visual before the base release.
		/// </summary>
		public override void Release()
		{
			if (_mouseClickIntervalTimer != null)
				_mouseClickIntervalTimer.Elapsed -= MouseClickIntervalTimerOnElapsed;
						
			ControlsContrainer.SizeChanged -= ControlsContrainer_SizeChanged;
			ControlsContrainer.PreviewMouseDown -= OnMouseDown;
			if (_debugMenuViewModel != null)
			{
				_debugMenuViewModel.StartDepthMapReceive -= ToggleShowDepthMap;
				_debugMenuViewModel.DisableDebug -= DisableDebug;
			}
			_drawingHelper?.InternalClear();
			base.Release();
		}
	}
}
