using System;
using System.Threading;

namespace Gardalor.ClientServer
{
    /// <summary>
    /// Answers a request with a stream of objects. After _Initialize, the host asks for data
    /// (_PrepareDataForSending) until the work is done, and sends what the processor put into
    /// queueReader, at most MaxSentObjects at a time, until the work is done and the queue is empty.
    /// _Release runs at the end, also when the client went away or the work failed.
    /// </summary>
    public abstract class StreamedRequestProcessor<TRequest, TResult> : ServerRequestProcessor
        where TRequest : Request
    {
        /// <summary>Pause of the send loop while the processor has nothing to send.</summary>
        private const int IdleWaitMs = 10;

        protected DataQueue<TResult> queueReader;

        protected int MaxSentObjects { get; set; } = 1;

        protected abstract bool _WorkDone { get; }

        protected abstract void _Initialize(TRequest request);

        protected abstract void _PrepareDataForSending(TRequest request);

        protected abstract void _Release();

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
            try
            {
                _Initialize(typedRequest);
                while (true)
                {
                    if (!_WorkDone)
                    {
                        _PrepareDataForSending(typedRequest);
                    }
                    int sent = 0;
                    TResult item;
                    while (sent < MaxSentObjects && queueReader != null && queueReader.TryDequeue(out item))
                    {
                        send(item);
                        sent++;
                    }
                    if (_WorkDone && (queueReader == null || queueReader.Count == 0))
                    {
                        break;
                    }
                    if (sent == 0)
                    {
                        Thread.Sleep(IdleWaitMs);
                    }
                }
            }
            finally
            {
                _Release();
            }
        }
    }
}
