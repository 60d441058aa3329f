/*
 * Builds the WebSocket command objects the client sends to the analytics server: authorization,
 * camera creation from a SecChannel's settings, keep-alive, event subscription and plugin
 * execution. Each method returns a new object typed as BaseClientCommand, with a fresh random
 * RequestId and the matching CommandType. The class keeps no state, so its methods can be called
 * in any order and any number of times.
 */
using System;
using System.Linq;

using Gardalor;
using Gardalor.Config;
using Gardalor.RealTimeFrameProviding;

using NetworkWebSockets = Gardalor.Network.WebSockets;
using BaseClientCommand = Gardalor.ClientServer.WebSockets.BaseClientCommand;

/// <summary>
/// The class for creating an instance of the request.
/// </summary>
internal static class CommandFactory
{
    /// <summary>
    /// Builds an Authorize command from plain login and password strings; the credentials are
    /// turned into an AuthInfo first and placed inside the parameters object.
    /// </summary>
    public static BaseClientCommand CreateAuthorizeCommand(
        string login,
        string password)
    {
        var authInfo = AuthInfo.CreateFromStrings(login, password);

        // ClientId is sent as Guid.Empty, so the command carries no client identity beyond the
        // credentials.
        var authorizeCommandParameters = new NetworkWebSockets.Dto.AuthorizeParameters(){
                AuthInfo = authInfo,
                ClientId = Guid.Empty,
            };

        return new NetworkWebSockets.Dto.AuthorizeCommand()
        {
            RequestId = Guid.NewGuid(),
            CommandType = Gardalor.ClientServer.WebSockets.CommandType.Authorize,
            AuthorizeCommandParameters = authorizeCommandParameters,
        };
    }

    /// <summary>
    /// Describes a camera to the analytics server, using the stream settings selected by the
    /// channel's AnalyseStreamType. Motion detection and perspective settings are added only when
    /// the channel enables them; otherwise those properties keep their defaults.
    /// </summary>
    public static BaseClientCommand ConstructCreateCameraCommand(
        SecChannel secChannel)
    {
        StreamTypes streamType = secChannel.AnalyseStreamType;
        // The rotation mode and stream parameters come from this one entry, so other stream types
        // in StreamsSettings are not sent.
        CameraStreamSettings cameraStreamSettings = secChannel.StreamsSettings[streamType];
        RotationModes rotationMode = cameraStreamSettings.RotationMode;
        SubStreamParameters subStreamParameters = cameraStreamSettings.Parameters;

        var createCommand = new NetworkWebSockets.Dto.CreateVideoAnalyticsServerCameraCommand()
        {
            RequestId = Guid.NewGuid(),
            CommandType = Gardalor.ClientServer.WebSockets.CommandType.CreateExternalCamera,
            CameraInfo = new Gardalor.VideoAnalyticsServer.AnalyticsCameraInfo()
            {
                CameraId = secChannel.Id,
                AnalyzeTemp = secChannel.AnalyzeTemp,
                AnalystsSettings = secChannel.AnalystsSettings,
                StreamRotationMode = rotationMode,
                StreamSettings = subStreamParameters,
                AttachedAnalystsForEditing = secChannel.AttachedAnalystsForEditing.ToList()
            }
        };

        if (secChannel.IsMotionDetectorEnabled)
        {
            // A fixed GUID is appended when the motion detector is on. ToList above made a new
            // list, so this Add changes only the command and never
            // secChannel.AttachedAnalystsForEditing.
            createCommand.CameraInfo.AttachedAnalystsForEditing.Add(
                Guid.Parse("{62389AA2-1481-4278-BB15-AC4996BF4418}"));

            createCommand.CameraInfo.MotionDetectionSettings = new NetworkWebSockets.Dto.MotionDetectionSettings()
            {
                IsCameraMotionDetectorUsed = secChannel.IsCamMDEnabled,
                IsEnabled = secChannel.IsMotionDetectorEnabled,
                ConfigurationMode = secChannel.MdConfigMode,
                StartEndEventEnabled = secChannel.MotionStartEndEventEnabled,
                DetectingZones = secChannel.Zones
            };
        }

        if (secChannel.PerspectiveEnable)
        {
            createCommand.CameraInfo.PerspectiveSettings = secChannel.PerspectiveSettings;
        }

        return createCommand;
    }

    public static BaseClientCommand CreateKeepAliveCommand()
    {
        return new Gardalor.ClientServer.WebSockets.KeepAliveCommand()
        {
            RequestId = Guid.NewGuid(),
            CommandType = Gardalor.ClientServer.WebSockets.CommandType.KeepAlive,
        };
    }

    /// <summary>
    /// The subscription is for a single camera and asks for events in Raw format.
    /// </summary>
    public static BaseClientCommand CreateSubscribeEventsCommand(Guid cameraId)
    {
        return new NetworkWebSockets.Dto.SubscribeEventsCommand()
        {
            RequestId = Guid.NewGuid(),
            CommandType = Gardalor.ClientServer.WebSockets.CommandType.SubscribeEvents,
            SubscribeEventsParams = new NetworkWebSockets.Dto.SubscribeEventsParams()
            {
                CameraId = cameraId,
                EventFormat = NetworkWebSockets.Dto.EventFormat.Raw,
            },
        };
    }

    public static BaseClientCommand ConstructExecutePluginCommand(PluginChannelCommand pluginCommand)
    {
        return new NetworkWebSockets.Dto.ExecutePluginCommandCommand()
        {
            RequestId = Guid.NewGuid(),
            CommandType = Gardalor.ClientServer.WebSockets.CommandType.ExecutePluginCommand,
            PluginCommand = pluginCommand,
        };
    }
}
