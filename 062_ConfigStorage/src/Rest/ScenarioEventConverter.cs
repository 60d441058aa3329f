using System;
using System.Collections.Generic;
using System.Linq;
using Gardalor.Action_;
using Gardalor.Rest.Exceptions;
using Gardalor.Scenario;
using ConfigStorage.Rest.Configure.Objects.Channels.Scenarios;

/// <summary>
/// Converts a channel's scenarios (its event handlers) to the REST form and back. An action the form
/// can't express (another action class, or one that runs on every channel) has no REST form; the
/// conditions of an action stay as stored, since the form carries none.
/// </summary>
internal class ScenarioEventConverter
{
    private readonly EnumTypeConverter _enumTypeConverter;

    public ScenarioEventConverter(EnumTypeConverter enumTypeConverter, ScenarioConditionComparisonProvider comparisonProvider,
        ArchiveDbDataTypeChecker archiveDbDataTypeChecker)
    {
        _enumTypeConverter = enumTypeConverter;
    }

    public RestScenarioEventType? ToScenarioEventType(Guid eventId)
    {
        return _enumTypeConverter.ToRestEventType(eventId);
    }

    public Guid? ToRestAlarmTriplexEventType(RestScenarioEventType eventType)
    {
        return _enumTypeConverter.ToEventId(eventType);
    }

    public RestScenarioAction FindRestScenarioAction(ScenarioAction action, Guid eventId)
    {
        RestScenarioEventType? eventType = ToScenarioEventType(eventId);
        return eventType == null ? null : FindRestScenarioAction(action, eventType.Value);
    }

    public RestScenarioAction FindRestScenarioAction(ScenarioAction action, RestScenarioEventType eventType)
    {
        RestScenarioActionType? actionType = _enumTypeConverter.ToRestActionType(action.Action);
        if (actionType == null || action.UseBroadcast)
        {
            return null;
        }
        var restAction = new RestScenarioAction { ActionType = actionType.Value, ChannelIds = action.ChannelIdList.ToList() };
        var email = action.Action as SendEmailSystemAction;
        if (email != null)
        {
            restAction.EmailAddressTo = email.AddressTo;
            restAction.EmailMessage = email.MailMessage;
        }
        return restAction;
    }

    /// <summary>The action a REST action describes, on the channel's own scenario; its conditions are left to the caller.</summary>
    public ScenarioAction CreateScenarioAction(Guid channelId, RestScenarioAction restAction, Guid eventId)
    {
        Type actionClass = _enumTypeConverter.ToActionClass(restAction.ActionType);
        if (actionClass == null)
        {
            throw new RestParsingException($"value of ActionType ({restAction.ActionType}) is not available on this system");
        }
        var action = (IAction)Activator.CreateInstance(actionClass);
        var email = action as SendEmailSystemAction;
        if (email != null)
        {
            if (string.IsNullOrWhiteSpace(restAction.EmailAddressTo))
            {
                throw new RestParsingException("value of EmailAddressTo is empty");
            }
            email.AddressTo = restAction.EmailAddressTo;
            email.MailMessage = restAction.EmailMessage;
        }
        return new ScenarioAction
        {
            Action = action,
            OwnerChannelId = channelId,
            ChannelIdList = restAction.ChannelIds == null || restAction.ChannelIds.Count == 0 ? new List<Guid> { channelId } : restAction.ChannelIds,
            Conditions = null
        };
    }
}
