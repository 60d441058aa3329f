namespace Gardalor.MessengerBotIntegration.Responses
{
    /// <summary>The bot service's answer to a call that returns no data.</summary>
    public class BotServiceResponse
    {
        private readonly ResultStatus _resultStatus;

        public BotServiceResponse(ResultStatus resultStatus)
        {
            _resultStatus = resultStatus;
        }

        public ResultStatus GetResultStatus()
        {
            return _resultStatus;
        }

        /// <summary>GetResultStatus as the server's bot user service reads it.</summary>
        public ResultStatus Result
        {
            get { return _resultStatus; }
        }
    }
}
