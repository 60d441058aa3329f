namespace Gardalor.MessengerBotIntegration.Responses
{
    /// <summary>The bot service's answer with the data it returned (default when the call failed).</summary>
    public class BotServiceResponse<T> : BotServiceResponse
    {
        public BotServiceResponse(ResultStatus resultStatus, T data) : base(resultStatus)
        {
            Data = data;
        }

        public T Data { get; }
    }
}
