/*
 * Live test view for a channel's motion detection or PTZ control. Initialize configures the viewer
 * and switches it to the channel. With motion detection on, it builds a ChannelAnalyser fed with
 * decoded CPU frames and starts the analytic stream. For a PTZ channel, it wires a command
 * processor to the camera's PTZ controller. It then looks for a keyboard input controller on a
 * background task. Dispose releases the analyser, viewer and input objects.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Gardalor;
using Gardalor.Config;
using Gardalor.ConfigProviding;
using Gardalor.GUI;
using Gardalor.GUI.InputControllers;
using Gardalor.InputControllers;
using Gardalor.IpDevices;
using Gardalor.IpDevices.PTZ;
using Gardalor.RealTimeFrameProviding;
using Gardalor.Services;
using GUISDK.Helpers;
using Configurator.Sdk;
using Configurator.Services;
using TimeZoneConverter;
using IImageCreator = Gardalor.Services.IImageCreator;

namespace Configurator.TabCameras.TabMotionDetection
{
  public partial class MotionDetectionAndPtzTest : IDisposable
  {
    private readonly CServerSdk _sdk;
    private readonly ITimeZoneSettingsProvider _timeZoneSettingsProvider;
    private ChannelAnalyser _analyser;
    private IInputController _inputController;
    private IChannelsConfigReader _channelsConfigReader;
    private InputControllerEventsReceiver _inputControllerEventsReceiver;
    private bool _disposed;

    
    public MotionDetectionAndPtzTest(CServerSdk sdk, IChannelsConfigReader channelsConfigReader, ITimeZoneSettingsProvider timeZoneSettingsProvider)
    {
      _sdk = sdk;
      _channelsConfigReader = channelsConfigReader;
      _timeZoneSettingsProvider = timeZoneSettingsProvider;
      InitializeComponent();
    }

    public void Dispose()
    {
      // The flag makes repeated Dispose calls do nothing after the first.
      if (_disposed)
      {
        return;
      }

      _analyser?.Dispose();
      // Viewer disposal is handed to Invoking.BeginInvokeIfRequired, so it may run after Dispose
      // returns, while the other releases happen immediately.
      Invoking.BeginInvokeIfRequired(() =>
      {
        RtViewer.Dispose();
      });

      if (_inputControllerEventsReceiver != null)
      {
        _inputControllerEventsReceiver.Dispose();
        _inputControllerEventsReceiver = null;
      }

      if (_inputController != null)
      {
        _inputController.Dispose();
        _inputController = null;
      }

      _disposed = true;
    }

    internal async Task Initialize(SecChannel chDef, double frameProportion, FrameDecodingService frameDecodingService, bool useMotonDetection)
    {
      RtViewer.Width = 480;
      // The height follows the frame's aspect ratio. For example, a proportion of 16/9 gives 480 /
      // 1.777… = 270.
      RtViewer.Height = RtViewer.Width / frameProportion;
      MdTestRtViewerInitParams initParams = new MdTestRtViewerInitParams(_timeZoneSettingsProvider);
      RtViewer.Initialize(initParams);
      RTViewerPlayParameters parameters = new RTViewerPlayParameters
      {
        IsDrawMotionRects    = useMotonDetection,
        IsDrawSoundLevel     = false
      };
      VideoViewerState state = new VideoViewerState
      {
        Config = {PlayParameters = parameters}
      };
      RtViewer.ApplyState(state);
      // The context menu that carries PTZ controls is enabled only for a PTZ channel tested
      // without motion detection.
      bool ptzControlsEnabled = chDef.IsPTZ && !useMotonDetection;
      RtViewerSettings rtViewerSettings = new RtViewerSettings
      {
        DisplayMode            = ChannelDisplayModes.m1x1,
        IsForceDrawMotionRects = true,
        UseContextMenu         = ptzControlsEnabled
      };
      RtViewer.ApplySettings(rtViewerSettings);          
      RtViewer.ShowSelectedElements(true);

      // The parameters object was handed to the viewer before its channel was set, so the channel
      // is filled in here, ahead of GoToChannel.
      initParams.SetSecChannel(chDef);
      RtViewer.GoToChannel(chDef.Id);

      RealTimeCameraChannel rtCh = RtViewer.CurChannel;
      // The channel gets a fresh event receiver with a new Guid. The analyser below casts it back
      // to ServerEventReceiver, and the PTZ command service shares it.
      rtCh.EventReceiver = new ServerEventReceiver(Guid.NewGuid());
      if (useMotonDetection)
      {
        AnalystToolSet analystToolSet = new AnalystToolSet(CommonConfigHolder.EmptyConfigHolder, null, new ImageResizer(), new ImageCreator());
        _analyser = ChannelAnalyser.CreateAnalyser(chDef, null, null, null, (ServerEventReceiver)rtCh.EventReceiver, false, null, analystToolSet, new MultiServerConfigReader(CommonConfigHolder.EmptyConfigHolder), _channelsConfigReader, false);
        _analyser.DataPacket.MotionDetectorEnabled    = true;
        _analyser.DataPacket.IsAnalyseOfStreams       = true;
        // Consumes CPU frames for the analyser's frame handler. The distributor is created for the
        // channel's analysis stream type.
        VideoFrameConsumer frameConsumer              = new VideoFrameConsumer(_analyser.FrameHandler, VideoRequiredTypes.CPUFrames, 1);
        frameConsumer.FrameProperties.AdditionalDecodingInfo = chDef.GetAdditionalDecodingInfo();
        ChannelAnalyser.SubscribeOnFrameRequest(frameConsumer, _analyser.DataPacket);
        _analyser.SetCpuFramesIoc(frameDecodingService.CreateCpuSyncDistributor(rtCh, chDef.AnalyseStreamType.ToVideoChannelStreamType(), frameConsumer));
        // The camera service is created only if the channel has none, here and again in the PTZ
        // branch, so both paths share one instance.
        if (rtCh.CameraService == null)
        {
          rtCh.CameraService = _sdk.ConstructCameraService(chDef);
        }
        rtCh.CameraService.StartStream(ChannelStreamTypes.ChannelForAnalytic);
        _analyser.Run();
      }
      if (chDef.IsPTZ)
      {
        if (rtCh.CommandProcessor == null)
        {
          rtCh.CommandProcessor = new ServerCommandProcessor(rtCh);
        }
        // The command service reports through the same receiver as the channel.
        rtCh.CommandProcessor.IpDeviceCommandsService.EventReceiver = rtCh.EventReceiver;
        if (rtCh.CameraService == null)
        {
          rtCh.CameraService = _sdk.ConstructCameraService(chDef);
        }
        IPtzController ptzController = rtCh.CameraService.GetPtzController();
        rtCh.CommandProcessor.IpDeviceCommandsService.SetPtzController(ptzController, chDef.PTZTours, chDef.StreamsSettings);
      }
      await InitializeInputController();
    }

    private async Task InitializeInputController()
    {
      InputControllerSettings ctrlSettings = new InputControllerSettings { ItemName = InputControllerItemNames.KeyboardShortNames, VendorName = InputControllerVendorNames.OnLineRu };
      // Controller discovery runs on a background task over all configured channel ids. The first
      // result that differs from the current controller is passed to SetInputController, which
      // receives null when there is none.
      var controllers = await Task.Factory.StartNew(() => EngineHelper.FindSuitableControllers(new[] { ctrlSettings }, _channelsConfigReader.ChannelsConfigHolder.SecChannelsById.Keys));
      SetInputController(controllers.FirstOrDefault(p => p != _inputController));
    }
  }
}
