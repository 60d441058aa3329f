using System;

namespace Gardalor.ClientServer.WebSockets
{
    /// <summary>
    /// A response or message that comes over a web socket: the command it answers (RequestId), what
    /// it reports and its content (UTF-8 JSON).
    /// </summary>
    [Serializable, GardalorSerializable]
    public class CommandResponse
    {
        public CommandResponse()
        {
        }

        public CommandResponse(Guid requestId, CommandType commandType, MessageCode messageCode, byte[] data)
        {
            RequestId = requestId;
            CommandType = commandType;
            MessageCode = messageCode;
            Data = data;
        }

        public Guid RequestId { get; set; }

        public CommandType CommandType { get; set; }

        public MessageCode MessageCode { get; set; }

        public byte[] Data { get; set; }

        /// <summary>Data under the name some callers use.</summary>
        [Newtonsoft.Json.JsonIgnore]
        public byte[] MessagePayload
        {
            get { return Data; }
        }

        public Guid GetRequestId()
        {
            return RequestId;
        }

        public CommandType GetCommandType()
        {
            return CommandType;
        }

        public MessageCode GetMessageCode()
        {
            return MessageCode;
        }

        public byte[] GetContent()
        {
            return Data;
        }

        public byte[] GetData()
        {
            return Data;
        }
    }
}
