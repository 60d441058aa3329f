/*
 * Defines a WCF contract that needs a session, whose calls ask the service to open a live or
 * archive camera window.
 */
using System;
using System.ServiceModel;
using Gate.Common;

[ServiceContract(SessionMode = SessionMode.Required)]
public interface IObserverWindowService
{
    /// <summary>
    /// One-way, so the caller waits for no reply and gets no service fault back.
    /// </summary>
    [OperationContract(IsOneWay = true)]
    void ShowRealTimeWindow(WindowGeometry windowGeometry, CameraInfo cameraInfo, int observerProcessId);

    [OperationContract(IsOneWay = true)]
    void ShowArchiveWindow(WindowGeometry windowGeometry, CameraInfo cameraInfo, DateTime archiveStartTimeUtc, int observerProcessId);
}
