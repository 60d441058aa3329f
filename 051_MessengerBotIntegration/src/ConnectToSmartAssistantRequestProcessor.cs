/*
 * Handles the authenticated "connecttosmartassistant" request by starting the Smart Assistant
 * connection and answering the caller right away. Its registration requires authentication but no
 * license.
 */
using System;
using System.Net;
using Gardalor.ClientServer;
using Gardalor.Util.TaskUtility;

[RawRequestProcessorRegInfo(RequestName = "connecttosmartassistant",
                            NeedLicense = false,
                            NeedAuth = true,
                            RequestProcessorType = typeof(ConnectToSmartAssistantRequestProcessor))]
class ConnectToSmartAssistantRequestProcessor : RawRequestProcessor
{
  private readonly ISmartAssistantClient _smartAssistantConnection;

  public ConnectToSmartAssistantRequestProcessor(ISmartAssistantClient smartAssistantConnection)
  {
    _smartAssistantConnection = smartAssistantConnection;
  }

  public override void Execute()
  {
    try
    {
      // ConnectAsync is handed to TaskLauncher as a delegate rather than awaited, so the catch
      // below only sees exceptions raised while LaunchTask itself runs.
      TaskLauncher.LaunchTask(_smartAssistantConnection.ConnectAsync);

      SendAnswer(HttpStatusCode.OK, string.Empty);
    }
    catch (Exception ex)
    {
      LoggerFactory.LogException(ex, "Error querying Connect to Smart Assistant");

      SendAnswer(HttpStatusCode.InternalServerError, "Error querying Connect to Smart Assistant");
    }
  }
}
