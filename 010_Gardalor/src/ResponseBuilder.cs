using System;
using System.Text;
using Gardalor;
using Gardalor.Archiving;
using Gardalor.ClientServer.WebSockets;
using Gardalor.Config;
using Gardalor.Network.WebSockets.Dto;
using Gardalor.RealTimeFrameProviding;
using Newtonsoft.Json;

/// <summary>
/// Puts an event into a web socket message: Raw sends the raw event as JSON with its type name and its
/// saved fields, as the event archive writes it (EventsArchiveReader.JsonSettings), Json the HTTP API's
/// event JSON (CoreEventSerializer). An event that can't be put so is not sent.
/// </summary>
internal class ResponseBuilder : IResponseBuilder
{
    private readonly IChannelsConfigReader _channelsConfigReader;
    private readonly IMcLogger _logger = LoggerFactory.GetLogger("WsEvents");

    public ResponseBuilder(IChannelsConfigReader channelsConfigReader)
    {
        _channelsConfigReader = channelsConfigReader;
    }

    public bool TryConstructResponse(Guid requestId, CommandType commandType, CoreEvent coreEvent, EventFormat eventFormat, out CommandResponse response)
    {
        response = null;
        string payload;
        try
        {
            payload = eventFormat == EventFormat.Json
                ? CoreEventSerializer.GetSerializedEvent(coreEvent, null, _channelsConfigReader)
                : JsonConvert.SerializeObject(coreEvent.RawEvent, typeof(object), EventsArchiveReader.JsonSettings);
        }
        catch (Exception ex)
        {
            _logger.LogException(ex, "The event " + coreEvent.RawEvent.GetType().Name + " could not be serialized");
            return false;
        }
        response = new CommandResponse(requestId, commandType, MessageCode.Ok, Encoding.UTF8.GetBytes(payload));
        return true;
    }
}
