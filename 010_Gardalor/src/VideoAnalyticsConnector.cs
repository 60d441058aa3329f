/*
 * Connects one camera channel to a remote video analytics server over a WebSocket.
 * CreateConnectionAsync picks credentials for the camera's owner, asks the provider for server
 * URLs, builds the connection and closes it when it drops or its reconnect delay maxes out.
 * SubscribeOnVideoAnalyticsServerEventsAsync then keeps sending a create-camera command on that
 * connection until it succeeds or is cancelled, and then subscribes to the camera's events,
 * logging rather than rethrowing failures.
 */
using System;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Net.WebSockets;
using System.Threading;
using System.Threading.Tasks;
using Gardalor;
using Gardalor.CloudIntegration;
using Gardalor.ClientServer;
using Gardalor.ClientServer.WebSockets;
using Gardalor.Config;
using Gardalor.Network.WebSockets;
using Newtonsoft.Json;

public class VideoAnalyticsConnector : VideoAnalyticsSubscriberBase {
  readonly ICommonConfigReader _commonConfigReader = null;
  readonly IRemoteVideoAnalyticsServerProvider _remoteVideoAnalyticsServerProvider = null;
  readonly ServersUrlAvailabilityMonitor _serversUrlAvailabilityMonitor = null;
  public VideoAnalyticsConnector(ICommonConfigReader commonConfigReader, IRemoteVideoAnalyticsServerProvider remoteVideoAnalyticsServerProvider,
    ServersUrlAvailabilityMonitor serversUrlAvailabilityMonitor)
  {
    _commonConfigReader = commonConfigReader;
    _remoteVideoAnalyticsServerProvider = remoteVideoAnalyticsServerProvider;
    _serversUrlAvailabilityMonitor = serversUrlAvailabilityMonitor;
  }

  /// <summary>
  /// Exceptions from GetCameraOwnerAuthInfo or the URL provider reach the caller, since nothing
  /// here catches them.
  /// </summary>
  public override async Task<WebSocketConnection> CreateConnectionAsync(SecChannel secChannel) {
    var authInfo = GetCameraOwnerAuthInfo(secChannel);
    var serverUrls = await _remoteVideoAnalyticsServerProvider.GetVideoAnalyticsServerUrlsAsync(secChannel, authInfo);
    var serverConnectionInfo = new ServerConnectionInfo(serverUrls, authInfo);
    var webSocketConnection = new WebSocketConnection(serverConnectionInfo, _serversUrlAvailabilityMonitor);

    // Both events lead to the same shutdown, so a lost connection or one whose reconnect backoff
    // has peaked is closed rather than kept retrying; secChannel is captured only for log context.
    webSocketConnection.Disconnected += async () => await CloseConnection(webSocketConnection, secChannel);
    webSocketConnection.ReconnectDelayMaxed += async () => await CloseConnection(webSocketConnection, secChannel);
    
    return webSocketConnection;
  }

  public override async Task SubscribeOnVideoAnalyticsServerEventsAsync(WebSocketConnection webSocketConnection,
    SecChannel secChannel, CancellationToken cancellationToken)
  {
    try {
      // The create loop also returns when cancellation is requested, so the subscribe call below
      // still runs in that case, with the cancelled token.
      await CreateCameraAsync(webSocketConnection, secChannel, cancellationToken);
      await VideoAnalyticsSubscriberBase.SubscribeCameraEventsAsync(webSocketConnection, secChannel.Id, cancellationToken);
      AppLogger.Instance.LogInfo($"[{secChannel.Name} ({secChannel.Id}), CB ={webSocketConnection.ServerAddresses}] " +
        "Remote Analytics for the Cloud version successfully launched on the camera");
    } catch(Exception ex) {
      AppLogger.Instance.LogException(ex,
        $"[{secChannel.Name} ({secChannel.Id}), CB ={webSocketConnection.ServerAddresses}] " +
        "Error when creating a camera and subscription to server events of video analytics. ");
    }
  }

  static async Task CreateCameraAsync(WebSocketConnection webSocketConnection, SecChannel secChannel,
    CancellationToken subscribeEventsCancellationToken)
  {
    // secChannel is not checked here.
    if(webSocketConnection == null)
      throw new ArgumentNullException(nameof(webSocketConnection));

    var createCameraCommand = CommandFactory.ConstructCreateCameraCommand(secChannel);

    // Retries until an OK reply or cancellation; there is no attempt limit.
    while(!subscribeEventsCancellationToken.IsCancellationRequested) {
      try {
        var response = await webSocketConnection.SendCommandAsync(createCameraCommand);
        // A null response counts as a failure just like a non-OK code.
        if(response != null && response.GetMessageCode() == MessageCode.OK)
        {
          AppLogger.Instance.LogDebug($"[{secChannel.Name} ({secChannel.Id}), CB ={webSocketConnection.ServerAddresses}] " +
            "Created a camera on an analytics server.");
          break;
        }
        AppLogger.Instance.LogError($"[{secChannel.Name} ({secChannel.Id}), CB ={webSocketConnection.ServerAddresses}] " +
          $"Could not create a camera on video analytics server, MessageCode ={response?.GetMessageCode()}." +
          "We try again");
        // Cancelling during this 2-second pause raises TaskCanceledException, which the catch
        // below turns into a loop exit.
        await Task.Delay(2_000, subscribeEventsCancellationToken);
      } catch(WebSocketRequestTimedOutException) {
        // After a timeout the loop retries at once, without the 2-second pause.
        AppLogger.Instance.LogError($"[{secChannel.Name} ({secChannel.Id}), CB ={webSocketConnection.ServerAddresses}] " +
          "Could not create a camera on the video analytics server, an expiration of the response timeout for the query.");
      }
      catch(TaskCanceledException) {
        break;
      }
      catch(Exception ex) {
        // Other errors are logged and also retried at once.
        AppLogger.Instance.LogException(ex, $"[{secChannel.Name} ({secChannel.Id}), CB ={webSocketConnection.ServerAddresses}] " +
          "Could not create a camera on the video analytics server, an unknown error.");
      }
    }
  }

  /// <summary>
  /// Uses the cloud account if it has an email; otherwise the first user whose group may see
  /// real-time video on this channel, excluding the root user's group. Example: groups A
  /// (forbidden), B (allowed) and R (root's); users root in R, u1 in A, u2 in B gives u2.
  /// </summary>
  AuthInfo GetCameraOwnerAuthInfo(SecChannel secChannel)
  {
    try {
      var commonConfig = _commonConfigReader.GetCommonConfig();
      var cloudAccountCredentials = commonConfig.CloudSettings.CloudAccountCredentials;
      if(!string.IsNullOrEmpty(cloudAccountCredentials.UserEmail))
        return new AuthInfo {UserName = cloudAccountCredentials.UserEmail, Password = cloudAccountCredentials.Password};

      // A channel with no bindings entry is treated as removed from the server.
      if(!commonConfig.ChannelsBindings.ContainsKey(secChannel.Id))
        throw new Exception($"Cameras {secChannel.Name} no longer on the server, but still trying to start your remote analytics");

      var channelBindings = commonConfig.ChannelsBindings[secChannel.Id];
      // With no user named root this is null, so no group is excluded on that ground.
      var rootGroupId = commonConfig.Users.FirstOrDefault(user => user.Name == "root")?.Group.Id;        
      // The query is lazy and is evaluated inside First below for each user tested.
      var idsOfAllowedGroups = commonConfig.UserGroups.Where(group => !channelBindings.IsRealTimeForbidden(group) 
        && group.Id != rootGroupId).Select(group => group.Id);
      
      // First throws when no user matches; the catch wraps that like every other failure here.
      var cameraOwner = commonConfig.Users.First(user => idsOfAllowedGroups.Contains(user.Group.Id));
      return cameraOwner.GetAuthInfo();
    } catch(Exception ex) {
      throw new Exception("Could not get the owner for the camera, or it is missing.", ex);
    }
  }

  /// <summary>
  /// Runs from event handlers, so shutdown errors are logged and never rethrown.
  /// </summary>
  async Task CloseConnection(WebSocketConnection videoAnalyticsServerConnection, SecChannel secChannel) {
    try {
      await videoAnalyticsServerConnection.ShutdownAsync();
    } catch(Exception ex) {
      AppLogger.Instance.LogError($"[{secChannel.Name} ({secChannel.Id}), CB ={videoAnalyticsServerConnection.ServerAddresses}] " +
        "Error when closing a web socket connection (65478B09-969E-4551-AC08-F49DAD93B08B): " + ex.Message);
    }
  }
}
