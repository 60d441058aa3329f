/*
 * Answers the websocket GetStreamsStatistics command with stream statistics for each camera.
 * ProcessCommandAsync asks the camera statistics service for the requested cameras using the
 * connection's auth info. If the service returns null, a placeholder result marks each camera as
 * Waiting instead. Either way the result is serialized to JSON, UTF-8 encoded and sent back with
 * MessageCode.OK under the command's request id.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Threading.Tasks;
using System.Linq;
using Gardalor.ClientServer.Dto;
using Gardalor.ClientServer.WebSockets;
using Gardalor.Config;
using Gardalor.Network.WebSockets.Dto;

namespace Gardalor.ClientServer.Owin.WebSockets.CommandProcessors
{
    [CommandProcessor(CommandType.GetStreamsStatistics)]
    class GetStreamsStatisticsCommandProcessor : BaseCommandProcessor<GetStreamsStatisticsCommand>
    {
        public GetStreamsStatisticsCommandProcessor(IConnectionController connectionController, ICommandResponseFactory commandResponseFactory,
            ICameraStatisticsService multiServerStreamsStatisticsProvider, IChannelsConfigReader channelsConfigReader) : base(connectionController, commandResponseFactory)
        {
            _multiServerStreamsStatisticsProvider = multiServerStreamsStatisticsProvider;
            _channelsConfigReader = channelsConfigReader;
        }

        protected override async Task ProcessCommandAsync(GetStreamsStatisticsCommand command)
        {
            var camerasIds = command.Parameters.CamerasIds;
            // CamerasIds may be null and is passed on unchanged; the fallback below reads null as
            // all enabled cameras.
            var streamsStatistics = await _multiServerStreamsStatisticsProvider.GetCameraStatisticsAsync(camerasIds, ConnectionController.GetAuthInfo());
            StreamsStatisticsResult result;
            // A null return still produces an OK response, only with Waiting entries.
            if (streamsStatistics != null)
            {
                result = new StreamsStatisticsResult(streamsStatistics);
            }
            else
            {
                result = ConstructWaitingStreamsStatisticsResult(camerasIds);
            }
            // The payload bytes carry JSON text; the enum properties inside appear as names
            // because of their converters.
            string payload = JsonDeserializer.Serialize(result);
            byte[] payloadBytes = Encoding.UTF8.GetBytes(payload);

            var response = new CommandResponse(command.RequestId, command.CommandType, MessageCode.OK, payloadBytes);
            await this.ConnectionController.SendResponseAsync(response);
        }

        /// <summary>
        /// Builds one Waiting entry per camera with no stream details. For example, ids [A, B] give
        /// two CameraStatisticsDto, each with a null StreamsStatistics. Duplicate ids are kept as
        /// duplicate entries.
        /// </summary>
        private StreamsStatisticsResult ConstructWaitingStreamsStatisticsResult(List<Guid> camerasIds)
        {
            if (camerasIds == null)
            {
                // we need to create statistics for all cameras, if camerasIds == null
                camerasIds = _channelsConfigReader.SecChannels.Where(channel => !channel.IsDisabled).Select(channel => channel.Id).ToList();
            }
            // Materialized with ToList so the result holds a fixed list, not a deferred query.
            return new StreamsStatisticsResult(camerasIds.Select(cameraId => new CameraStatisticsDto(cameraId, StreamsStatisticsStatus.Waiting, null)).ToList());
        }

        private readonly ICameraStatisticsService _multiServerStreamsStatisticsProvider;
        private readonly IChannelsConfigReader _channelsConfigReader;
    }
}
