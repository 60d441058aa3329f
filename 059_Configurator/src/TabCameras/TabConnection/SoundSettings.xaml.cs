/*
 * Code-behind for the sound settings view. It follows the SoundSettingsVm set as DataContext and
 * listens to its TestTransmitSoundActivated event. When that event fires, it starts or stops an
 * OutputSoundTransmitter for the channel while a wait dialog is shown. A button opens a context
 * menu of sound capture devices, positioned below the button, for picking the preferred one.
 */
using System.Windows;
using System.Windows.Controls;
using Gardalor;
using Gardalor.GUI;
using Gardalor.GUI.Sound;
using GUISDK;
using Localization.Strings.Configurator;
using GUISDK.Controls;
using GUISDK.Themes;

namespace Configurator.TabCameras.TabConnection
{
	/// <summary>
	/// Interaction logic for SoundSettings.xaml
	/// </summary>
	public partial class SoundSettings
	{
		private OutputSoundTransmitter _outputSoundTransmitter;
		private SoundSettingsVm _soundSettingsVm;
		
		public SoundSettings()
		{
			InitializeComponent();
			DataContextChanged += OnDataContextChanged;
		}

		private void OnDataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
		{
			if (e.NewValue is SoundSettingsVm newVal)
			{
				// The handler is removed from the previous view model so that it no longer calls
				// this view. When the new DataContext is not a SoundSettingsVm, the old one stays
				// stored and subscribed.
				if (_soundSettingsVm != null)
				{
					_soundSettingsVm.TestTransmitSoundActivated -= SoundSettingsVmOnTestTransmitSoundActivated;
				}

				_soundSettingsVm = newVal;
				_soundSettingsVm.TestTransmitSoundActivated += SoundSettingsVmOnTestTransmitSoundActivated;
			}
		}

		private void SoundSettingsVmOnTestTransmitSoundActivated(bool isActive)
		{
			if (_soundSettingsVm == null)
				return;
			// The wait dialog runs InitOutputSoundTransmitter while showing the codec-detecting
			// message, and the using block disposes it afterwards.
			using (var waitDialog = new WaitDialog(GUIcommon.FindActiveWindow(), Localization.Strings.Configurator.ChannelSettingsEditor.SoundCodecDetecting, host => InitOutputSoundTransmitter(isActive)))
			{
				waitDialog.Run();
			}
		}

		private object InitOutputSoundTransmitter(bool isActive)
		{
			var settings = _soundSettingsVm.CameraFeatureSettings as ChannelCameraFeaturesSettings;
			if (settings == null)
			{
				throw new GardalorException("expected cameraFeatureSettings");
			}
			// Each activation creates a new transmitter and overwrites the field, so a stop acts
			// on the latest one. A stop before any start does nothing because of the
			// null-conditional call.
			if (isActive)
			{
				var channelId = settings.SecChannel.Id;
				var frameDecodingService = _soundSettingsVm.FrameDecodingService;
				_outputSoundTransmitter = OutputSoundTransmitter.CreateOutputSoundTransmitter(channelId, frameDecodingService,_soundSettingsVm.ServerForChannelResolver, _soundSettingsVm.RtChannelsProvider);
				// The transmitter is reinitialised with the channel settings before transmission
				// starts.
				_outputSoundTransmitter.Reintialize(settings.SecChannel);
				_outputSoundTransmitter.StartTransmitSound();
			}
			else
			{
				_outputSoundTransmitter?.StopTransmitSound();
			}

			return null;
		}

		private void OpenTransmitSoundMenu(object sender, RoutedEventArgs routedEventArgs)
		{
			var button = sender as Button;
			var contextMenu = new ContextMenu
			{
				Style = StyleDictionary.LightContextMenuStyle
			};

			// The menu is rebuilt on every click, so the checked item always matches the current
			// preferred id. Each item's Tag holds the driver guid, which the click handler reads
			// back.
			foreach (var description in _soundSettingsVm.SoundDeviceDescriptions)
			{
				var menuItem = new MenuItem
				{
					IsCheckable = true,
					IsChecked = description.DriverGuid == GUIcommon.SoundCaptureDevicePreferredId,
					Header = description.Description,
					Tag = description.DriverGuid,
					FontSize = StyleDictionary.Configurator14FontSize
				};

				// Choosing an item stores its guid as the application-wide preferred capture
				// device.
				menuItem.Click += (snd, args) => { GUIcommon.SoundCaptureDevicePreferredId = (System.Guid)((MenuItem)snd).Tag; };

				contextMenu.Items.Add(menuItem);
			}

			contextMenu.Placement = System.Windows.Controls.Primitives.PlacementMode.Custom;
			// Because PlacementTarget is this control, the point is given in this control's
			// coordinates, at the button's bottom-left corner. For example, a button at (10, 20)
			// with a height of 30 gives (10, 50). When the sender is not a Button, null is
			// returned.
			contextMenu.CustomPopupPlacementCallback = (popupSize, targetSize, offset) =>
			{
				if(button == null)
				{
					return null;
				}
				var point = button.TransformToAncestor(this).Transform(new Point(0, button.ActualHeight));
				var customPopuPlacement = new System.Windows.Controls.Primitives.CustomPopupPlacement(point, System.Windows.Controls.Primitives.PopupPrimaryAxis.None);
				return new[] { customPopuPlacement };
			};
			contextMenu.PlacementTarget = this;
			contextMenu.IsOpen = true;
		}
	}
}
