/*
 * Contract for handling a face event for a notification subscriber within a session.
 */
using Gardalor;
using System;

internal interface IFaceEventHandler : IService
{
    void HandleFaceEvent(NotificationSubscriber parameters, Guid sessionId);
}
