/*
 * Runs a batch of camera channel commands. Each command is checked on its own, so a rejected one
 * is logged and skipped while the rest still run. Each accepted command is run on every channel it
 * lists.
 */
using Gardalor.RealTimeFrameProviding;

namespace Gardalor.ClientServer
{
    /// <summary>
    /// Обработчик сообщений MultipleCommandsRequest
    /// </summary>
    [RequestProcessorRegInfo(NeedAuth = true, NeedConfig = true, NeedLicense = true, NeedSameVersion = false)]
    internal class MultipleCommandsRequestProcessor : RequestProcessor<MultipleCommandsRequest>
    {
        private readonly RequestValidator _requestValidator;

        /// <summary>
        /// Конструктор.
        /// </summary>
        public MultipleCommandsRequestProcessor(RequestValidator requestValidator)
        {
            _requestValidator = requestValidator;
        }

        ///<inheritdoc cref="object.ToString()"/>
        public override string ToString()
        {
            return "MultipleCommandsRequestProcessor";
        }

        protected override void ProcessRequestInternal(MultipleCommandsRequest request)
        {
            foreach (var command in request.MultipleCommands)
            {
                var exception = _requestValidator.ValidateChannelCommandRequest(request.AuthInfo, command, ClientData); //аудит не ведем, все что нужно записано в эти команды
                if (exception != null)
                {
                    LoggerFactory.LogException(exception, "Wrong command in MultipleCommandsRequestProcessor, skipping it.");
                }
                else
                {
                    // ClientId is the hash of the client's domain joined with its local endpoint.
                    // Commands from the same connection therefore get the same ID.
                    command.ClientId = (ClientData.UserDomain + ClientData.LocalEndPoint).GetHashCode();

                    for (int i = 0; i < command.ChannelIds.Count; i++)
                    {
                        // Each listed channel ID is resolved to its real-time camera channel, and
                        // the same command object is run on each one.
                        var camChannel = GlobalSettings.GetServerRealTimeCameraChannel(command.ChannelIds[i]);
                        camChannel.ExecCommand(command, true);
                    }
                }
            }
        }
    }
}
