/*
 * Handles streamed interactive-search requests that need auth, license and config. Validation goes
 * to the injected validator, and results are read from a bounded data queue. _Release drops the
 * queue and tells any running search worker to stop.
 */
using System;
using Gardalor;
using Gardalor.Archiving;
using Gardalor.Archiving.InteractiveSearch;
using Gardalor.ClientServer;

namespace InteractiveSearch.Common
{
    /// <summary>
    /// Request processor for InteractiveSearchRequest request
    /// </summary>
    [RequestProcessorRegInfo(
        NeedAuth = true,
        NeedLicense = true,
        NeedConfig = true,
        NeedSameVersion = false
    )]
    partial class InteractiveSearchRequestProcessor : StreamedRequestProcessor<InteractiveSearchRequest, Object>
    {
        readonly IRequestValidator _requestValidator;
        readonly IAnalysisServiceFactory _analyseSystemFabric;
        DataQueue<object> _queue;
        InteractiveSearchWorker _getFramePartBufferHelper;
        private InteractiveSearchRequest _request;
        private bool _finished;
        int _foundCnt;

        public override string ToString()
        {
            return "InteractiveSearchRequestProcessor";
        }

        /// <summary>
        /// The factory is required, while the validator is stored without a check. The queue
        /// created here, with 512 as its size argument, is handed to the base as queueReader, and
        /// MaxSentObjects is set to 5.
        /// </summary>
        public InteractiveSearchRequestProcessor(IRequestValidator requestValidator, IAnalysisServiceFactory analyseSystemFabric)
        {
            if (analyseSystemFabric == null)
                throw new ArgumentNullException("analyseSystemFabric");

            _requestValidator = requestValidator;
            _analyseSystemFabric = analyseSystemFabric;
            _queue = new DataQueue<object>(512);
            queueReader = _queue;
            MaxSentObjects = 5;
        }

        protected override void _PrepareDataForSending(InteractiveSearchRequest request)
        {
        }

        protected override void _Release()
        {
            _queue = null;
            if (_getFramePartBufferHelper != null)
            {
                // Setting Terminated lets the worker's search loop end at its next check, where it
                // queues its final message.
                _getFramePartBufferHelper.Terminated = true;
                _getFramePartBufferHelper = null;
            }
        }

        override protected Exception _ValidateRequestSafe(InteractiveSearchRequest request)
        {
            return _requestValidator.ValidateInteractiveSearchRequest(request, ClientData);
        }
    }
}
