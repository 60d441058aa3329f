/*
 * Answers ONVIF analytics device requests by turning tokens into channel and analytic identifiers
 * and handing them to the profile generator, which builds the objects returned. Engine and engine
 * control tokens are GUID strings naming an analytic attached to a channel, while engine input
 * tokens are channel-and-stream tokens read by ChannelStreamToken. Every lookup starts from the
 * ONVIF-compatible channels the channel provider supplies, so only analytics attached to those
 * channels are listed. The stream URI request maps an analytic back to its channel and asks the
 * channel provider for the URI of that channel's analysis stream.
 */
using System.Collections.Generic;
using System.Linq;

namespace Gardalor.ClientServer.Onvif.ServiceReferences
{
    using System.CodeDom.Compiler;
    using System.Xml.Serialization;
    using System;
    using System.Web.Services;
    using System.Web.Services.Protocols;
    using System.Data;
    using Gardalor.ClientServer.Onvif.ServiceReferences.Schema;
    using System.ServiceModel;

    using Gardalor.Config;
    using Gardalor.Config.CameraStreams;
    using Gardalor.ClientServer.Onvif.ServiceReferences.AnalyticsDevice;
    using StreamTypes = Gardalor.StreamTypes;
    using Config = Gardalor.Config;

    partial class AnalyticsDeviceService : Gardalor.ClientServer.Onvif.ServiceReferences.AnalyticsDevice.IAnalyticsDevicePort
    {
        /// <summary>
        /// Source of the ONVIF-compatible channels every lookup starts from, and builder of the
        /// stream URIs.
        /// </summary>
        readonly OnvifChannelProvider _channelProvider;
        readonly OnvifProfileGenerator _profileGenerator;

        public AnalyticsDeviceService(OnvifChannelProvider channelProvider, OnvifProfileGenerator profileGenerator)
        {
            _channelProvider = channelProvider;
            _profileGenerator = profileGenerator;
        }

        /// <summary>
        /// Joins the fixed service path onto the base address by plain concatenation, so a base
        /// ending in a slash gives a doubled slash.
        /// </summary>
        static public string BuildServiceAddress(string baseAddress)
        {
            return baseAddress + "/onvif/analytics_device";
        }

        #region Analytics Engine Control Members

        public AnalyticsEngineControl GetAnalyticsEngineControl(string configurationToken)
        {
            Guid analyticId;

            // Only GUID-shaped tokens are accepted; anything else is rejected with
            // ArgumentException before the generator is called.
            if (!Guid.TryParse(configurationToken, out analyticId))
            {
                throw new System.ArgumentException("Unexpected analytic engine control token - " + configurationToken);
            }

            return _profileGenerator.GenerateAnalyticsEngineControl(analyticId);
        }

        public GetAnalyticsEngineControlsResponse GetAnalyticsEngineControls(GetAnalyticsEngineControlsRequest request)
        {
            // Yields one control per distinct analytic id, in the order the ids first appear
            // across the channels.
            return new GetAnalyticsEngineControlsResponse(
                GetAttachedAnalyticIds().Select((Guid analyticId) =>
                {
                    return _profileGenerator.GenerateAnalyticsEngineControl(analyticId);
                }).ToArray());
        }
        #endregion
        #region Analytics Engine Members

        public AnalyticsEngine GetAnalyticsEngine(string configurationToken)
        {
            Guid guid;

            if (!Guid.TryParse(configurationToken, out guid))
            {
                throw new System.ArgumentException("Unexpected analytic engine token - " + configurationToken);
            }

            return _profileGenerator.GenerateAnalyticsEngine(guid);
        }

        public GetAnalyticsEnginesResponse GetAnalyticsEngines(GetAnalyticsEnginesRequest request)
        {
            return new GetAnalyticsEnginesResponse(
                GetAttachedAnalyticIds().Select((Guid analyticId) =>
                {
                    return _profileGenerator.GenerateAnalyticsEngine(analyticId);
                }).ToArray());
        }
        #endregion
        #region Analytics Engine Input Members

        public AnalyticsEngineInput GetAnalyticsEngineInput(string configurationToken)
        {
            // The token carries the channel id and stream type; First throws
            // InvalidOperationException when no ONVIF-compatible channel has that id.
            var rtspSpecificInfo = ChannelStreamToken.Parse(configurationToken);

            Config.SecChannel channel = _channelProvider.GetOnvifCompatibleSecChannels().First(ch => ch.Id == rtspSpecificInfo.ChannelId);

            return _profileGenerator.GenerateAnalyticsEngineInput(channel, rtspSpecificInfo);
        }

        public GetAnalyticsEngineInputsResponse GetAnalyticsEngineInputs(GetAnalyticsEngineInputsRequest request)
        {
            var resultConfigurations = new List<AnalyticsEngineInput>();

            // Channels with no attached analytics are skipped, so each returned input belongs to a
            // channel that has at least one analytic.
            foreach (var channel in _channelProvider.GetOnvifCompatibleSecChannels()
                .Where(ch =>
                       {
                            if (ch.AttachedAnalysts.Count == 0)
                            {
                                return false;
                            }

                           return true;
                       }))
            {
                // The input token always names the channel's analysis stream type, the same kind
                // of token GetAnalyticsEngineInput parses back.
                var rtspSpecificInfo = new ChannelStreamToken(channel.Id, channel.AnalyseStreamType);
                var engineInput = _profileGenerator.GenerateAnalyticsEngineInput(channel, rtspSpecificInfo);

                resultConfigurations.Add(engineInput);
            }            

            return new GetAnalyticsEngineInputsResponse(resultConfigurations.ToArray());
        }

        public GetAnalyticsDeviceStreamUriResponse GetAnalyticsDeviceStreamUri(GetAnalyticsDeviceStreamUriRequest request)
        {
            // Multicast streaming and UDP transport are refused; when StreamSetup or its Transport
            // is null, the null-conditional comparisons are false and the request goes on.
            if (request.StreamSetup?.Stream == StreamType.RTPMulticast || request.StreamSetup?.Transport?.Protocol == TransportProtocol.UDP)
            {
                throw new System.ArgumentException("Requested RTSP stream parameters not supported");
            }

            Guid analyticId;

            if (!Guid.TryParse(request.AnalyticsEngineControlToken, out analyticId))
            {
                throw new System.ArgumentException("Unexpected analytic engine control token - " + request.AnalyticsEngineControlToken);
            }

            // If the analytic is attached to several channels, the first in provider order wins;
            // if it is attached to none, First throws InvalidOperationException.
            Config.SecChannel channel = _channelProvider.GetOnvifCompatibleSecChannels().First(
                channel2 => channel2.AttachedAnalysts.Contains(analyticId));

            // The host is taken from the address the request arrived on, so the URI names the same
            // host the client used.
            var servParam = OperationContext.Current.IncomingMessageProperties.Via.Host.ToString();
            var specificInfo = new ChannelStreamToken(channel.Id, channel.AnalyseStreamType);

            return new GetAnalyticsDeviceStreamUriResponse(
                _channelProvider.CreateStreamUri(servParam, specificInfo));
        }

        #endregion Analytics Engine Members
        #region Miscellaneous Analytics Engine Members

        public VideoAnalyticsConfiguration GetVideoAnalyticsConfiguration(string configurationToken)
        {
            return _profileGenerator.GenerateVideoAnalyticsConfiguration(configurationToken);
        }

        #endregion Miscellaneous Analytics Engine Members


        /// <summary>
        /// Takes a snapshot of the channel list, flattens each channel's attached analytic ids and
        /// drops duplicates; channels holding [A, B] and [B] give [A, B].
        /// </summary>
        private IEnumerable<Guid> GetAttachedAnalyticIds()
        {
            return _channelProvider.GetOnvifCompatibleSecChannels().ToList()
                .SelectMany((Config.SecChannel ch) => ch.AttachedAnalysts).Distinct().ToList();
        }

    }
}
