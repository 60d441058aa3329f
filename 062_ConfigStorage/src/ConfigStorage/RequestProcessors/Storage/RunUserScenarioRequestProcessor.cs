/*
 * Starts a user-defined scenario on a channel by publishing a channel core event. The code looks
 * up the channel config, then that channel's scenario list, then the scenario by id. Any miss is
 * logged and answered with a Fail status instead of an exception. On success it builds an event
 * initiator and a user initiator from the current User and ClientData, wraps the scenario in a
 * UserScenariosEvent, and passes it to the core events distributor. OK is returned as soon as the
 * distributor call returns.
 */
using System;
using System.Linq;
using Gardalor.ClientServer;
using Gardalor.Config;
using Gardalor.RealTimeFrameProviding;
using Gardalor.RealTimeFrameProviding.EventInitiators;
using Gardalor.RealTimeFrameProviding.SaveableEvents.UserActions;
using Gardalor.Scenario;

namespace ConfigStorage.RequestProcessors.Storage
{
    /// <summary>
    /// Unlike the storage processors in this group, this processor requires authentication at
    /// registration.
    /// </summary>
    [RequestProcessorRegInfo(
    NeedSameVersion = false,
    NeedAuth = true,
    NeedConfig = false,
    NeedLicense = false,
    CanExecuteWhenIncorrectState = false)]
    public class RunUserScenarioRequestProcessor : SingleObjectRequestProcessor<
        RunUserScenarioRequest, UserScenarioStatusResponse>  
    {
        private readonly IChannelsConfigReader _channelsConfigReader;
        private readonly CoreEventsDistributor _coreEventsDistributor;

        public RunUserScenarioRequestProcessor(IChannelsConfigReader channelsConfigReader, CoreEventsDistributor coreEventsDistributor)
        {
            _channelsConfigReader = channelsConfigReader;
            _coreEventsDistributor = coreEventsDistributor;
        }

        protected override UserScenarioStatusResponse ProcessAndGetResult(RunUserScenarioRequest request)
        {
            var channelId = request.ChannelId;
            var scenarioId = request.ScenarioId;

            // A null result means no channel has this id.
            var channelConfig = _channelsConfigReader.FindChannelConfig(channelId);
            if (ReferenceEquals(channelConfig, null))
            {
                LoggerFactory.Exception(string.Format("Channel not found: {0}", channelId));
                return new UserScenarioStatusResponse(UserScenarioStatus.Fail);
            }

            var userScenarios = channelConfig.ChDef.UserScenarios;
            // A null list and an empty list both count as having no scenarios.
            if (ReferenceEquals(userScenarios, null) ||
                !userScenarios.Any())
            {
                LoggerFactory.Exception(string.Format("UserScenarios of channel not found: {0}", channelId));
                return new UserScenarioStatusResponse(UserScenarioStatus.Fail);
            }

            // If several scenarios share the id, the first one in list order is used.
            var scenario = userScenarios.FirstOrDefault(s => s.Id == scenarioId);
            if (ReferenceEquals(scenario, null))
            {
                LoggerFactory.Exception(string.Format("UserScenario not found: {0}", scenarioId));
                return new UserScenarioStatusResponse(UserScenarioStatus.Fail);
            }

            var userId = User.Id;
            // The value passed as userName is the scenario's Name, not the user's.
            var userName = scenario.Name;
            var userLogin = ClientData.UserName;
            // Stays empty for internal users. For external users it carries User.DisplayName.
            var userDomain = string.Empty;
            if (User.IsExternal)
                userDomain = User.DisplayName;
            
            var scenarioEventInitiator = new UserScenarioEventInitiator(
                channelId,
                userId,
                userName,
                userLogin,
                userDomain
                );

            // Uses the same user id, login and domain as the scenario initiator.
            var userInitiator = new UserInitiator(userId, userLogin, string.Empty, 0, userDomain);
            var eventData = new UserScenariosEvent
            {
                UserScenario = scenario,
                UserInitiator = userInitiator
            };

            // The event is a channel event with no category.
            var coreEvent = CoreEvent.CreateChannelEvent(
                channelId,
                eventData,
                scenarioEventInitiator,
                EventCategories.None);

            _coreEventsDistributor.DistributeCoreEvent(coreEvent);

            return new UserScenarioStatusResponse(UserScenarioStatus.OK);
        }   
    }
}
