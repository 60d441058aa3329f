/*
 * Handles the execute request, which needs no authentication and drives a camera's PTZ and imaging
 * features. ProcessLocally resolves the camera's real-time channel into _rtChannel, reads the
 * action parameter and builds a command from it; each Create method parses only the numeric x, y
 * or z parameters it needs. ExecutePtzCommand then either runs the command on the channel or, for
 * a position query, waits for the position event and replies with it. The degreesmove2 action
 * sends a move-to-point command followed by a zoom step, as two separate commands.
 */
using System.Net;
using System.Windows;
using Gardalor.ClientServer;
using Gardalor.Config;
using Gardalor.Config.ConfigProviding;
using Gardalor.ConfigProviding;
using Gardalor.IpDevices;
using Gardalor.IpDevices.Commands;
using Gardalor.IpDevices.Commands.PTZ;
using Gardalor.IpDevices.Commands.PTZ.Feature;
using Gardalor.IpDevices.Commands.PTZ.Iris;
using Gardalor.IpDevices.Commands.PTZ.Position;
using Gardalor.RealTimeFrameProviding;
using Gardalor.RealTimeFrameProviding.NonSaveableEvents.ClientServer;
using Gardalor.RealTimeFrameProviding.Statistics;
using Newtonsoft.Json;
using Gardalor;

[RawRequestProcessorRegInfo(NeedAuth = false, RequestName = "execute", RequestProcessorType = typeof (PtzExecuteProcessor))]
class PtzExecuteProcessor : DortevikRequestProcessorBase
{
    const string XParameter = "x";
    const string YParameter = "y";
    const string ZParameter = "z";

    readonly Gardalor.RealTimeFrameProviding.IRtChannelsProvider _rtChannelsProvider;
    /// <summary>
    /// Set by ProcessLocally before any command is built, because CreateMoveToCommand and
    /// ExecutePtzCommand both read it.
    /// </summary>
    RealTimeCameraChannel _rtChannel;

    public PtzExecuteProcessor(Gardalor.RealTimeFrameProviding.IRtChannelsProvider rtChannelsProvider, 
                               IServerSettingsCache serverSettingsCache, 
                               ILicenseParametersReader licenseParametersReader, 
                               ISingleServerConfigReader singleServerConfigReader, 
                               IServersConfigReader multiServersCommonConfigReader) 
        : base(serverSettingsCache, licenseParametersReader, singleServerConfigReader, multiServersCommonConfigReader)
    {
        _rtChannelsProvider = rtChannelsProvider;
    }

    protected override void ProcessLocally()
    {
        var cameraId = ParseCameraId();
        _rtChannel = _rtChannelsProvider.GetRealTimeCameraChannel(cameraId);
        // An unknown camera ID fails the request before the action parameter is read.
        if (_rtChannel == null)
        {
            throw new RequestProcessorFailedException(string.Format("Couldn't find channel with ID: {0}", cameraId));
        }

        var action = GetRequiredParameter("action");

        // degreesmove2 is handled outside CreatePtzCommand because it yields two commands. The
        // move is built and executed before the zoom is built, so if building the move throws, no
        // command is sent at all.
        if(action == "degreesmove2")
        {
            var moveToPtzCommand = CreateMoveToCommand();
            ExecutePtzCommand(moveToPtzCommand);
            
            var zoomPtzCommand = CreateZoomCommand();
            ExecutePtzCommand(zoomPtzCommand);
            return;
        }

        var ptzCommand = CreatePtzCommand(action);
        ExecutePtzCommand(ptzCommand);
    }			

    private PtzCommand CreatePtzCommand(string action)
    {
        // Each action name maps to exactly one command; any other name ends the request with
        // RequestProcessorFailedException.
        switch (action)
        {
            case "getposition":
                return new GetAbsolutePositionPtzCommand();
            case "setposition":
                return CreateAbsolutePositionCommand();
            case "degreesmove":
                return CreateRelativePositionCommand();
            case "focus":
                return CreateFocusCommand();
            case "iris":
                return CreateIrisCommand();
            case "backlight":
                return CreateBackLightCommand();
            case "switch_day_night":
                return CreateInfraredLightCommand();
            case "switch_color":
                return CreateBlackAndWhiteCommand();
            default:
                throw new RequestProcessorFailedException("Unknown PTZ command: " + action);

        }
	}

    private void ExecutePtzCommand(PtzCommand ptzCommand)
    {
        // Only the position query expects a reply and is recognised by its type. Every other
        // command goes to ExecCommand, and this method sends no response body for it.
        if (ptzCommand is GetAbsolutePositionPtzCommand)
        {
			var response = PtzCommandExtensions.ExecutePtzCommandAndGetResponseEventOrNull<CameraAbsolutePositionPtzEvent>(_rtChannel, ptzCommand);
            // Null means no CameraAbsolutePositionPtzEvent came back for the command, and the
            // request fails.
            if (response == null)
            {
                throw new RequestProcessorFailedException("Couldn't to get the device position");
            }

            // Pan and tilt in degrees and the zoom factor are copied into the integer x, y and z
            // fields of the reply.
            var position = new AbsolutePositionDto
            {
                PanPosition = response.AbsoluteCameraPosition.PanAbsolutePositionInDegrees,
                TiltPosition = response.AbsoluteCameraPosition.TiltAbsolutePositionInDegrees,
                ZoomPosition = response.AbsoluteCameraPosition.ZoomAbsoluteFactor
            };

            SendResponse(position, HttpStatusCode.OK);
        }
		else
			_rtChannel.ExecCommand(ptzCommand, true);
    }

    private PtzCommand CreateIrisCommand()
    {
        // z is parsed as a double and truncated toward zero. For example, 0.9 becomes 0 and
        // selects auto iris, while -1.5 becomes -1 and changes the iris by -10.
        var specificAction = (int) ParseDoubleParameter(ZParameter);
        switch (specificAction)
        {
            case 1:
                return new ChangeIrisPtzCommand(10);
            case -1:
                return new ChangeIrisPtzCommand(-10);
            case 0:
                return new SetAutoIrisPtzCommand();
            default:
                throw new RequestProcessorFailedException(string.Format("Invalid value of the argument of iris command: {0}", specificAction));
        }
    }

    private SetRelativePositionPtzCommand CreateRelativePositionCommand()
    {
        // Each coordinate is truncated to an int, so a relative move of 2.7 becomes 2 and -2.7
        // becomes -2.
        var x = (int) ParseDoubleParameter(XParameter);
        var y = (int) ParseDoubleParameter(YParameter);
        var z = (int) ParseDoubleParameter(ZParameter);
        return new SetRelativePositionPtzCommand(x, y, z);
    }

    public SetAbsolutePositionPtzCommand CreateAbsolutePositionCommand()
    {
        // Uses the same parsing as the relative move, but the values go to
        // SetAbsolutePositionPtzCommand as a target position rather than an offset.
        var x = (int)ParseDoubleParameter(XParameter);
        var y = (int)ParseDoubleParameter(YParameter);
        var z = (int)ParseDoubleParameter(ZParameter);
        return new SetAbsolutePositionPtzCommand(x, y, z);
    }

    private BackLightModePtzCommand CreateBackLightCommand()
    {
        // Only 1 (on) and -1 (off) are accepted; 0 or any other truncated value fails the request.
        var specificAction = (int)ParseDoubleParameter(ZParameter);
        if (specificAction == 1)
        {
            return new BackLightModePtzCommand(true);
        }
        
        if (specificAction == -1)
        {
            return new BackLightModePtzCommand(false);
        }

        throw new RequestProcessorFailedException(string.Format("Invalid value of the argument of night mode command: {0}", specificAction));
    }

    private Gardalor.IpDevices.Commands.PTZ.BlackAndWhiteModePtzCommand CreateBlackAndWhiteCommand()
    {
        // As with backlight, 1 and -1 select the two states of BlackAndWhiteModePtzCommand and any
        // other value is rejected.
        var specificAction = (int)ParseDoubleParameter(ZParameter);
        if (specificAction == 1)
        {
            return new BlackAndWhiteModePtzCommand(true);
        }

        if (specificAction == -1)
        {
            return new BlackAndWhiteModePtzCommand(false);
        }

        throw new RequestProcessorFailedException(string.Format("Invalid value of the argument of black and light command: {0}", specificAction));
    }

    private ZoomPtzCommand CreateZoomCommand()
    {
        // Unlike the other z handlers, zoom never rejects a value. 1 and -1 give 10 and -10 steps,
        // and anything else, such as 0 or 2, gives 0 steps.
        var specificAction = (int) ParseDoubleParameter(ZParameter);
	
        int steps;
        switch (specificAction)
        {
            case -1:
                steps = -10;
                break;
            case 1:
                steps = 10;
                break;
            default:
                steps = 0;
                break;
        }

        return new ZoomPtzCommand(steps);
    }

    private MoveToPtzCommand CreateMoveToCommand()
    {
        // x and y stay as doubles here, unlike in the other handlers, and
        // CoordinateMapper.ToPixelPoint converts them using the stream size.
        var x = ParseDoubleParameter(XParameter);
        var y = ParseDoubleParameter(YParameter);

        Point point = new Point(x, y);

        var streamsStatistics = _rtChannel.GetStreamsStatistics();
        // Stream types are tried in a fixed order: 360p, then 720p, then the two original streams.
        // The first one with statistics supplies the frame size, and if none has statistics the
        // request fails.
        if (!streamsStatistics.TryGetStreamStatistics(ChannelStreamTypes.Rtsp360p, out StreamStatistics streamStatistics)
         && !streamsStatistics.TryGetStreamStatistics(ChannelStreamTypes.Rtsp720p, out streamStatistics)
         && !streamsStatistics.TryGetStreamStatistics(ChannelStreamTypes.RtspOriginal, out streamStatistics)
         && !streamsStatistics.TryGetStreamStatistics(ChannelStreamTypes.RtspOriginal2, out streamStatistics))
        {
            throw new RequestProcessorFailedException("Couldn't to get stream statisctic collector");
        }

        // Without a known resolution the point cannot be mapped to pixels, so the request fails
        // here before any command is sent.
        if (!streamStatistics.TryGetStreamSize(out StreamSizeStatistic sizeStatistics))
        {
            throw new RequestProcessorFailedException("Couldn't to get stream resolution for converting center");
        }

        // The size and stream type both come from the same chosen statistics, so the pixel point,
        // size and stream type passed to MoveToPtzCommand all describe one stream.
        var size = new Size(sizeStatistics.Size.Width, sizeStatistics.Size.Height);
        var streamType = streamStatistics.StreamType.ToStreamType();
        var absoluteFramePos = CoordinateMapper.ToPixelPoint(point, size);

        return new MoveToPtzCommand(streamType, absoluteFramePos, size);
    }

    private PtzCommand CreateInfraredLightCommand()
    {
        // 1 switches the infrared light on and -1 switches it off, using the setting-state variant
        // of the command; any other value fails the request.
        var specificAction = (int)ParseDoubleParameter(ZParameter);
        if (specificAction == 1)
        {
            return new SwitchInfraredLightPtzCommandWithSettingState(true);
        }

        if (specificAction == -1)
        {
            return new SwitchInfraredLightPtzCommandWithSettingState(false);
        }

        throw new RequestProcessorFailedException(string.Format("Invalid value of the argument of switch infrared light command: {0}", specificAction));
    }

    private PtzCommand CreateFocusCommand()
    {
        // Follows the same scheme as iris: 1 and -1 change focus by 10 and -10, 0 selects auto
        // focus, and anything else fails.
        var specificAction = (int)ParseDoubleParameter(ZParameter);
        if (specificAction == 1)
        {
            return new ChangeFocusPtzCommand(10);
        }

        if (specificAction == -1)
        {
            return new ChangeFocusPtzCommand(-10);
        }

        if (specificAction == 0)
        {
            return new SetAutoFoucsPtzCommand();
        }

        throw new RequestProcessorFailedException(string.Format("Invalid value of the argument of focus command: {0}", specificAction));
    }
}
