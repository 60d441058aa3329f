/*
 * Maps a channel's event handlers, which are action lists keyed by event id, to and from REST
 * scenarios. Reading turns each key the converter recognises into a scenario and drops actions
 * that have no REST form. Writing merges each REST scenario's actions into the matching list by
 * position, then deletes handlers for recognised events that the request no longer lists. Actions
 * and events with no REST form are left in place.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Gardalor.Config;
using Gardalor.Scenario;
using ConfigStorage.Rest.Configure.Objects.Channels.Scenarios;

namespace Persistence.Scenarios.Converters
{
    class ChannelScenarioMapper
    {
        /// <summary>
        /// Built here from the constructor's dependencies and used for every translation between
        /// event ids, REST event types and actions.
        /// </summary>
        private readonly ScenarioEventConverter _scenarioConverter;

        public ChannelScenarioMapper(EnumTypeConverter enumTypeBasedConverter,
            ScenarioConditionComparisonProvider comparisonProvider, ArchiveDbDataTypeChecker objectArchiveDbTypeValidator)
        {
            _scenarioConverter =
                new ScenarioEventConverter(enumTypeBasedConverter, comparisonProvider, objectArchiveDbTypeValidator);
        }

        public List<RestScenario> ToRestScenarios(SecChannel secChannel)
        {
            var monitoringScenarios = new List<RestScenario>();
            foreach (var pair in secChannel.EventHandlers)
            {
                // Handlers whose event id has no REST event type are skipped rather than reported.
                var scenarioEventType = _scenarioConverter.ToScenarioEventType(pair.Key);
                if (scenarioEventType == null)
                {
                    continue;
                }

                var scenario = CreateRestScenario(scenarioEventType.Value, pair.Value);
                monitoringScenarios.Add(scenario);
            }

            return monitoringScenarios;
        }

        public void ModifySecChannel(SecChannel secChannel, List<RestScenario> restScenarios)
        {
            foreach (var restScenario in restScenarios)
            {
                ModifySecChannelByRestScenario(secChannel, restScenario);
            }

            // Runs after the merge so that handlers just added are kept. Only keys with a REST
            // event type can be removed, and unrecognised handlers survive.
            var pairsToRemove = secChannel.EventHandlers
                .Where(pair => _scenarioConverter.ToScenarioEventType(pair.Key) != null)
                .Where(pair => restScenarios.All(restScenario => restScenario.EventType != _scenarioConverter.ToScenarioEventType(pair.Key)))
                .ToList();

            foreach (var pairToRemove in pairsToRemove)
            {
                secChannel.EventHandlers.Remove(pairToRemove.Key);
            }
        }

        private void ModifySecChannelByRestScenario(SecChannel secChannel, RestScenario restScenario)
        {
            // A REST event type with no channel event id is ignored.
            var secChannelEventType = _scenarioConverter.ToRestAlarmTriplexEventType(restScenario.EventType);
            if (secChannelEventType == null)
            {
                return;
            }

            // Creates an empty action list for a new event so the merge below always has a list to
            // edit.
            if (secChannel.EventHandlers.Where(pair => pair.Key == secChannelEventType.Value).ToList().Count == 0)
            {
                secChannel.EventHandlers.Add(secChannelEventType.Value, new List<ScenarioAction>());
            }

            var scenarioActions = secChannel.EventHandlers.First(pair => pair.Key == secChannelEventType.Value).Value;
            // Null Actions counts as empty, so every recognised action of this event is trimmed
            // away.
            var restScenarioActions = restScenario.Actions ?? new List<RestScenarioAction>();

            UpdateScenarios(secChannel.Id, scenarioActions, restScenarioActions, secChannelEventType.Value);
        }

        private RestScenario CreateRestScenario(RestScenarioEventType scenarioEventType, List<ScenarioAction> scenaryActions)
        {
            var restScenarioActions = scenaryActions.Select(actions => _scenarioConverter.FindRestScenarioAction(actions, scenarioEventType))
                .Where(restScenarioAction => restScenarioAction != null)
                .ToList();

            return new RestScenario
            {
                EventType = scenarioEventType,
                Actions = restScenarioActions
            };
        }

        /// <summary>
        /// Position i of the REST list is matched with the i-th recognised action. Example: stored
        /// [X, Y] and request [X, Z]. X matches and is replaced in place. Z differs from Y and is
        /// inserted after X', giving [X', Z', Y]. The trim then drops Y.
        /// </summary>
        private void UpdateScenarios(Guid channelId, List<ScenarioAction> scenarioActions, List<RestScenarioAction> restScenarioActions, Guid eventId)
        {
            for (var curActionIndex = 0; curActionIndex < restScenarioActions.Count; curActionIndex++)
            {
                // This is recomputed each pass because earlier inserts shift positions. The index
                // use assumes each new action is itself recognised.
                var actionsSupported = scenarioActions.Where(action => _scenarioConverter.FindRestScenarioAction(action, eventId) != null).ToList();
                var curRestScenarioAction = restScenarioActions[curActionIndex];
                var newScenarioAction =
                    _scenarioConverter.CreateScenarioAction(channelId, curRestScenarioAction, eventId);

                var curActionType = FindSupportedActionType(actionsSupported, curActionIndex, eventId);
                // A null type from an index past the end also lands here, so surplus REST actions
                // are appended after the last recognised one.
                if (curActionType != curRestScenarioAction.ActionType)
                {
                    if (newScenarioAction.Conditions == null)
                    {
                        newScenarioAction.Conditions = new List<ScenarioCondition>();
                    }

                    // Inserting before the first recognised action keeps unrecognised actions
                    // ahead of it in place.
                    if (curActionIndex == 0)
                    {
                        scenarioActions.Insert(0, newScenarioAction);
                    }
                    else
                    {
                        var prevAction = actionsSupported[curActionIndex - 1];
                        var indexOfPrev = scenarioActions.FindIndex(action => action == prevAction);
                        scenarioActions.Insert(indexOfPrev + 1, newScenarioAction);
                    }
                }
                else
                {
                    var curAction = actionsSupported[curActionIndex];

                    // A replacement with no conditions of its own keeps the conditions of the
                    // action it replaces.
                    if (newScenarioAction.Conditions == null)
                    {
                        newScenarioAction.Conditions = curAction.Conditions;
                    }

                    var index = scenarioActions.FindIndex(action => action == curAction);
                    scenarioActions.RemoveAt(index);
                    scenarioActions.Insert(index, newScenarioAction);
                }
            }

            // After the merge, recognised actions beyond the REST list's length are stale.
            RemoveOutdatedScenarios(scenarioActions, restScenarioActions, eventId);
        }

        /// <summary>
        /// Returns null when the index is past the recognised actions or the action has no REST
        /// form, and either case forces an insert.
        /// </summary>
        private RestScenarioActionType? FindSupportedActionType(List<ScenarioAction> actionsSupported, int actionsSupportedIndex, Guid eventId)
        {
            if (actionsSupportedIndex >= actionsSupported.Count)
            {
                return null;
            }

            var curAction = _scenarioConverter.FindRestScenarioAction(actionsSupported[actionsSupportedIndex], eventId);
            return curAction?.ActionType;
        }

        private void RemoveOutdatedScenarios(List<ScenarioAction> scenarioActions, List<RestScenarioAction> restScenarioActions, Guid eventId)
        {
            var actionsSupported = scenarioActions.Where(action => _scenarioConverter.FindRestScenarioAction(action, eventId) != null).ToList();
            // Removes recognised actions from the end until their count equals the REST action
            // count. Unrecognised actions are never removed.
            while (restScenarioActions.Count < actionsSupported.Count)
            {
                scenarioActions.Remove(actionsSupported.Last());
                actionsSupported = scenarioActions.Where(action => _scenarioConverter.FindRestScenarioAction(action, eventId) != null).ToList();
            }
        }
    }
}
