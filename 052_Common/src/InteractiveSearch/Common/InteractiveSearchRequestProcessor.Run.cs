using Gardalor.Archiving;
using Gardalor.Archiving.InteractiveSearch;
using Gardalor.ClientServer;
using Gardalor.NewArchive;

namespace InteractiveSearch.Common
{
    /// <summary>
    /// The run of the streamed search: the worker searches on its own thread; its messages go into the
    /// answer queue until the finished one.
    /// </summary>
    partial class InteractiveSearchRequestProcessor
    {
        readonly IArchive _archive;

        public InteractiveSearchRequestProcessor(IRequestValidator requestValidator, IAnalysisServiceFactory analyseSystemFabric, IArchive archive)
            : this(requestValidator, analyseSystemFabric)
        {
            _archive = archive;
        }

        protected override bool _WorkDone
        {
            get
            {
                FramePartMessage message;
                while (!_finished && _queue != null && _queue.Count < 512 && _getFramePartBufferHelper != null && _getFramePartBufferHelper.TryDequeue(out message))
                {
                    if (message.Link != null)
                        _foundCnt++;
                    _queue.Enqueue(message);
                    _finished = message.IsFinished;
                }
                if (_finished)
                    DiagnosticsHub.Current?.LogDebug($"Interactive search: {_foundCnt} objects found");
                return _finished;
            }
        }

        protected override void _Initialize(InteractiveSearchRequest request)
        {
            _request = request;
            _getFramePartBufferHelper = new InteractiveSearchWorker(_analyseSystemFabric, _archive, request.SearchParams, request.ArchiveType);
            _getFramePartBufferHelper.Start();
        }
    }
}
