using System;

namespace Gardalor.ClientServer
{
    /// <summary>
    /// Answers a request with one object.
    /// </summary>
    public abstract class SingleObjectRequestProcessor<TRequest, TResult> : ServerRequestProcessor
        where TRequest : Request
    {
        protected abstract TResult ProcessAndGetResult(TRequest request);

        /// <summary>The reason to refuse the request, or null to answer it.</summary>
        protected virtual Exception _ValidateRequestSafe(TRequest request)
        {
            return null;
        }

        protected override void Execute(Request request, Action<object> send)
        {
            var typedRequest = (TRequest)request;
            Exception refusal = _ValidateRequestSafe(typedRequest);
            if (refusal != null)
            {
                throw refusal;
            }
            send(ProcessAndGetResult(typedRequest));
        }
    }
}
