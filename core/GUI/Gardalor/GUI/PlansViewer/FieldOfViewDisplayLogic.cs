using System;
using System.Collections.Generic;
using Gardalor.Config;
using Gardalor.GUI.PlansViewer.Providers;
using Gardalor.RealTimeFrameProviding;

namespace Gardalor.GUI.PlansViewer
{
    /// <summary>
    /// Runs the live pictures of the cameras' fields of view on a plan: one camera at a time, through the
    /// images controller of the screen showing the plan.
    /// </summary>
    public class FieldOfViewDisplayLogic
    {
        private readonly IPluginClientToolSet _pluginClientToolSet;
        private readonly IRtChannelsProvider _rtChannelsProvider;
        private readonly List<Plan> _plans;
        private readonly List<RtFieldOfViewPictureProvider> _providers = new List<RtFieldOfViewPictureProvider>();

        public FieldOfViewDisplayLogic(IPluginClientToolSet pluginClientToolSet, IRtChannelsProvider rtChannelsProvider, List<Plan> plans)
        {
            _pluginClientToolSet = pluginClientToolSet;
            _rtChannelsProvider = rtChannelsProvider;
            _plans = plans;
        }

        public IPlanImagesController ImagesController { get; set; }

        /// <summary>
        /// Shows the channel's live picture in its field of view on the plan, after stopping the others.
        /// Nothing is shown while the channel isn't running here or no decoded video provider is registered.
        /// </summary>
        public void StartRealTime(Guid planId, SecChannel channel)
        {
            StopAllProviders();
            Plan plan = PlansCommonProcessor.GetPlanById(planId, _plans);
            RealTimeCameraChannel realTimeChannel = _rtChannelsProvider?.GetRealTimeCameraChannel(channel.Id);
            if (plan == null || plan.GetCameraById(channel.Id) == null || realTimeChannel == null
                || DecodedVideoProviderRegistry.Provider == null || ImagesController == null)
            {
                return;
            }

            _providers.Add(new RtFieldOfViewPictureProvider(realTimeChannel, DecodedVideoProviderRegistry.Provider, ImagesController));
        }

        /// <summary>Stops every live picture.</summary>
        public void StopAllProviders()
        {
            foreach (RtFieldOfViewPictureProvider provider in _providers)
            {
                provider.Dispose();
            }
            _providers.Clear();
        }

        /// <summary>Stops everything when the plan's screen goes away.</summary>
        public void UnloadPlugins()
        {
            StopAllProviders();
        }
    }
}
