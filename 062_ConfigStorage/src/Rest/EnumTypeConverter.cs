using System;
using System.Collections.Generic;
using System.Linq;
using Gardalor.Action_;
using Gardalor.RealTimeFrameProviding;
using ConfigStorage.Rest.Configure.Objects.Channels.Scenarios;

/// <summary>
/// The kinds of event and of action the REST scenarios name, and the event types and action classes of
/// the system they stand for. A kind whose event type or action class the system lacks has none.
/// </summary>
internal class EnumTypeConverter
{
    private static readonly Dictionary<RestScenarioEventType, Guid> EventTypes = new Dictionary<RestScenarioEventType, Guid>
    {
        { RestScenarioEventType.MotionFact, typeof(MotionDetectedEvent).GUID },
        { RestScenarioEventType.FaceDetected, typeof(FaceDetectedEvent).GUID }
    };

    private static readonly Dictionary<RestScenarioActionType, Type> ActionTypes = new Dictionary<RestScenarioActionType, Type>
    {
        { RestScenarioActionType.ArchiveRecordingOn, typeof(EnableRecAction) },
        { RestScenarioActionType.ArchiveRecordingOff, typeof(DisableRecAction) },
        { RestScenarioActionType.SendingEmail, typeof(SendEmailSystemAction) },
        { RestScenarioActionType.ExecutingCameraOutput, typeof(SetCameraOutputAction) },
        { RestScenarioActionType.MobilePushMessage, typeof(MobilePushServiceAction) }
    };

    public Guid? ToEventId(RestScenarioEventType eventType)
    {
        Guid eventId;
        return EventTypes.TryGetValue(eventType, out eventId) ? eventId : (Guid?)null;
    }

    public RestScenarioEventType? ToRestEventType(Guid eventId)
    {
        return EventTypes.Where(pair => pair.Value == eventId).Select(pair => (RestScenarioEventType?)pair.Key).FirstOrDefault();
    }

    public Type ToActionClass(RestScenarioActionType actionType)
    {
        Type actionClass;
        return ActionTypes.TryGetValue(actionType, out actionClass) ? actionClass : null;
    }

    public RestScenarioActionType? ToRestActionType(IAction action)
    {
        return action == null
            ? null
            : ActionTypes.Where(pair => pair.Value == action.GetType()).Select(pair => (RestScenarioActionType?)pair.Key).FirstOrDefault();
    }
}
