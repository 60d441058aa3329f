/*
 * Code-behind for the PTZ settings view. It keeps the PtzSettingsVm it receives as DataContext.
 * When the test button is clicked, it builds a MotionDetectionAndPtzTest for the channel in that
 * view model's settings and shows it in a modal dialog that passes key presses to the test's
 * viewer. After the dialog closes, it disposes the test on the thread pool.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Gardalor;
using Configurator.TabCameras.TabMotionDetection;
using GUISDK;
using Localization.Strings.Configurator;
using Gardalor.Config;

namespace Configurator.TabCameras.TabConnection
{
	/// <summary>
	/// Interaction logic for PtzSettings.xaml
	/// </summary>
	public partial class PtzSettings
	{
		private PtzSettingsVm _ptzSettingsVm;

		public PtzSettings()
		{
			InitializeComponent();
			DataContextChanged += OnDataContextChanged;
		}

		private void OnDataContextChanged(object sender, DependencyPropertyChangedEventArgs args)
		{
			// The as cast gives null for any other DataContext type. StartTestPtz reads the view
			// model only through this field, so a PtzSettingsVm must be in place before the test
			// button is used.
			_ptzSettingsVm = args.NewValue as PtzSettingsVm;
		}

		private void StartTestPtz(object sender, RoutedEventArgs e)
		{
			// The cast to double makes this 1.333… rather than the integer result 1.
			const double ratio = (double)640 / 480;
			var timeZoneSettingsProvider = this._ptzSettingsVm.TimeZoneSettingsProvider;
			var mdTest = new MotionDetectionAndPtzTest(AsyncFrameDecoding.DefaultJpegDecoder, new ChannelsConfigReader(CommonConfigHolder.EmptyConfigHolder), timeZoneSettingsProvider);
			var settings = _ptzSettingsVm.CameraFeaturesSettings as ChannelCameraFeaturesSettings;
			if (settings == null)
			{
				throw new GardalorException("expected ChannelCameraFeaturesSettings");
			}
			var sc = settings.SecChannel;
			mdTest.Initialize(sc, ratio, _ptzSettingsVm.FrameDecodingService);
			try
			{
				var dialog = new DialogWindow(this, ChannelSettingsEditor.PtzCheckTitle, mdTest);
				// Preview events are tunnelling events, so the viewer gets each key before any
				// focused child in the dialog handles it.
				dialog.AddHandler(Keyboard.PreviewKeyDownEvent, new KeyEventHandler((s, a) => { mdTest.RtViewer.OnKeyDown(s, a); }));
				dialog.AddHandler(Keyboard.PreviewKeyUpEvent, new KeyEventHandler((s, a) => { mdTest.RtViewer.OnKeyUp(s, a); }));
                dialog.WindowStartupLocation = WindowStartupLocation.CenterScreen;
				dialog.IsCancelButtonVisible = false;
				dialog.ShowDialog();
			}
			finally
			{
				// The finally block means disposal is queued even when ShowDialog throws. It runs
				// off the UI thread, so its exceptions go to HandleException, since no caller is
				// there to catch them.
				System.Threading.ThreadPool.QueueUserWorkItem(state =>
				{
					try
					{
						mdTest.Dispose();
					}
					catch (Exception ex)
					{
						ex.HandleException(@"Error while dispose ptz testing");
					}
				});
			}
		}
	}
}
