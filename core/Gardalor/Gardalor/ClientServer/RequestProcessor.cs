using System;

namespace Gardalor.ClientServer
{
    /// <summary>
    /// Carries out a command request: nothing is answered unless the request is refused or fails.
    /// </summary>
    public abstract class RequestProcessor<TRequestType> : ServerRequestProcessor
        where TRequestType : Request
    {
        protected abstract void ProcessRequestInternal(TRequestType request);

        /// <summary>The reason to refuse the request, or null to carry it out.</summary>
        protected virtual Exception _ValidateRequestSafe(TRequestType request)
        {
            return null;
        }

        protected override void Execute(Request request, Action<object> send)
        {
            var typedRequest = (TRequestType)request;
            Exception refusal = _ValidateRequestSafe(typedRequest);
            if (refusal != null)
            {
                throw refusal;
            }
            ProcessRequestInternal(typedRequest);
        }
    }
}
