/*
 * Answers ONVIF receiver requests by describing each distributable camera stream as a receiver.
 * GetReceivers walks every ONVIF-compatible channel and each stream type enabled for it. It keeps
 * only streams whose format the channel provider can distribute, and asks the profile generator
 * for a receiver built from the request's host and a channel-and-stream token. GetReceiver parses
 * that same token back and builds the single receiver from it.
 */
namespace Gardalor.ClientServer.Onvif.ServiceReferences
{
    using System.CodeDom.Compiler;
    using System.Collections.Generic;
    using System.Xml.Serialization;
    using System.Web.Services;
    using System.Web.Services.Protocols;
    using Schema = Gardalor.ClientServer.Onvif.ServiceReferences.Schema;
    using System.ServiceModel;

    using Gardalor.Config;
    using Gardalor.Config.CameraStreams;
    using StreamTypes = Gardalor.StreamTypes;
    using Config = Gardalor.Config;

    using Gardalor.ClientServer.Onvif.ServiceReferences.Receiver;

    partial class ReceiverService : Gardalor.ClientServer.Onvif.ServiceReferences.Receiver.IReceiverPort
    {
        readonly OnvifChannelProvider _channelProvider;
        readonly OnvifProfileGenerator _profileGenerator;
        readonly ICameraStreamSettingsProvider _cameraStreamSettingsProvider;

        public ReceiverService(OnvifChannelProvider rtspSpecificInfoProvider, OnvifProfileGenerator onvifObjectsGenerator, Config.IChannelsConfigReader channelsConfigReader)
        {
            _channelProvider = rtspSpecificInfoProvider;
            _profileGenerator = onvifObjectsGenerator;
            // The stream settings provider is built here from the channels config reader rather
            // than passed in, and serves only to list enabled stream types.
            _cameraStreamSettingsProvider = new CameraStreamSettingsProvider(channelsConfigReader);
        }


        static public string BuildServiceAddress(string baseAddress)
        {
            return baseAddress + "/onvif/receiver";
        }

        #region Methods

        public GetReceiversResponse GetReceivers(GetReceiversRequest request)
        {
            // Host name comes from the address the request arrived on, so the receivers refer to
            // the host the client reached.
            var servParam = OperationContext.Current.IncomingMessageProperties.Via.Host.ToString();
            var resultConfigurations = new List<Receiver.Receiver>();

            foreach (var channel in _channelProvider.GetOnvifCompatibleSecChannels())
            {
                foreach(StreamTypes streamType in _cameraStreamSettingsProvider.GetEnabledStreamTypes(channel.Id))
                {
                    var streamParam = channel.StreamsSettings[streamType].Parameters;
                    // Streams whose format cannot be distributed are left out, so a channel with
                    // none adds no receivers.
                    if (_channelProvider.IsVideoStreamFormatDistributionSupported(streamParam.StreamFormat))
                    {
                        // The token uses the stream type from the stream's own parameters, which
                        // GetReceiver later parses back.
                        var rtspSpecificInfoProvider = new ChannelStreamToken(channel.Id, streamParam.StreamType);
                        var resultItem = _profileGenerator.GenerateReceiver(servParam, rtspSpecificInfoProvider);

                        resultConfigurations.Add(resultItem);
                    }
                }
            }

            return new GetReceiversResponse(resultConfigurations.ToArray());
        }

        public Receiver.Receiver GetReceiver(string receiverToken)
        {
            var servParam = OperationContext.Current.IncomingMessageProperties.Via.Host.ToString();
            var rtspInfo = ChannelStreamToken.Parse(receiverToken); 

            return _profileGenerator.GenerateReceiver(servParam, rtspInfo);
        }

        #endregion
    }
}
