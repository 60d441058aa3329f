/*
 * A session-based WCF contract for asking another process to open a live or archive camera window;
 * both operations are one-way, so callers get no reply or fault.
 */
using System.ServiceModel;
using System;
using Gate.Common;

[ServiceContract(SessionMode = SessionMode.Required)]
public interface ICameraWindowService {
  [OperationContract(IsOneWay = true)]
  void ShowRealTimeWindow(WindowGeometry windowGeometry, CameraInfo cameraInfo, int observerProcessId);

  [OperationContract(IsOneWay = true)]
  void ShowArchiveWindow(WindowGeometry windowGeometry, CameraInfo cameraInfo, DateTime archiveStartTimeUtc, int observerProcessId);
}

public static class BridgeConstants {
  public const string BridgeName = "GateBridge";
}
