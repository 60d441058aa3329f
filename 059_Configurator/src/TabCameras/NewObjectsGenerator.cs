using System;
using System.Collections.Generic;
using System.Linq;
using Gardalor;
using Gardalor.Action_;
using Gardalor.Config;
using Gardalor.RealTimeFrameProviding;
using Gardalor.Scenario;

using ChannelsConfigEditorStrings = Localization.Strings.Configurator.ChannelsConfigEditor;

namespace Configurator.TabCameras
{
    /// <summary>
    /// Makes what a new camera or folder of the channels configuration starts with: a name no camera
    /// (folder) has yet, the default scenario actions of the events, its own copy of the analysts' settings.
    /// </summary>
    internal class NewObjectsGenerator
    {
        private readonly ChannelsConfig _channelsConfig;

        public NewObjectsGenerator(ChannelsConfig channelsConfig)
        {
            _channelsConfig = channelsConfig;
        }

        /// <summary>"New camera N" with the least N no camera of the configuration is named with.</summary>
        public string GenerateChannelName()
        {
            var names = new HashSet<string>(_channelsConfig.SecChannels.Select(channel => channel.Name));
            return GenerateName(ChannelsConfigEditorStrings.NewCamera, names);
        }

        /// <summary>"New object N" with the least N no folder of the configuration is named with.</summary>
        public string GenerateNewSecObjectName()
        {
            var names = new HashSet<string>(GetAllSecObjects(_channelsConfig.RootSecObject).Select(secObject => secObject.Name));
            return GenerateName(ChannelsConfigEditorStrings.NewObject, names);
        }

        /// <summary>
        /// Gives the camera, for every event scenarios may use, the actions the event has by default
        /// (each on this camera only).
        /// </summary>
        public void FillDefaultActionsForSecChannel(SecChannel secChannel)
        {
            foreach (EventDescription eventDescription in EventDescriptionList.GetInstance().EventDescriptions.Values)
            {
                if (eventDescription.NotUseInScenarios || !eventDescription.ActionsByDefault.Any() ||
                    secChannel.EventHandlers.ContainsKey(eventDescription.GUID))
                {
                    continue;
                }

                var scenarios = new List<ScenarioAction>();
                foreach (IAction action in eventDescription.ActionsByDefault)
                {
                    var scenario = new ScenarioAction { OwnerChannelId = secChannel.Id, UseBroadcast = false, Action = action.DeepCopy() };
                    scenario.ChannelIdList.Add(secChannel.Id);
                    scenarios.Add(scenario);
                }

                secChannel.EventHandlers.Add(eventDescription.GUID, scenarios);
            }
        }

        /// <summary>The camera's analysts' settings as a new dictionary, so a copied camera doesn't share them.</summary>
        public Dictionary<Guid, byte[]> GetAnalystsSettingsForChannel(SecChannel secChannel)
        {
            return secChannel.AnalystsSettings == null
                ? new Dictionary<Guid, byte[]>()
                : secChannel.AnalystsSettings.ToDictionary(pair => pair.Key, pair => pair.Value?.ToArray());
        }

        private static string GenerateName(string prefix, HashSet<string> takenNames)
        {
            for (int number = 1; ; number++)
            {
                string name = prefix + " " + number;
                if (!takenNames.Contains(name))
                {
                    return name;
                }
            }
        }

        private static IEnumerable<SecObject> GetAllSecObjects(SecObject secObject)
        {
            return new[] { secObject }.Concat(secObject.childObjects.SelectMany(GetAllSecObjects));
        }
    }
}
