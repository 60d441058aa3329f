/*
 * Answers a streamed request with the current self-diagnostics issue list. _PrepareDataForSending
 * maps every issue state to its wire form and puts the whole list into the queue as one item, and
 * the base class reads that queue. It then sets _workDone, which _WorkDone reports, so the base
 * class learns that no more data follows.
 */
using Gardalor;
using Gardalor.ClientServer;
using Gardalor.ClientServer.SelfDiagnostics;
using Gardalor.SelfDiagnostics;
using Gardalor.SelfDiagnostics.Issues;
using System.Collections.Generic;
using System.Linq;

namespace ConfigStorage.RequestProcessors.SelfDiagnostics
{
    [RequestProcessorRegInfo(NeedSameVersion = true, NeedLicense = true, NeedAuth = true, NeedConfig = false, CanExecuteWhenIncorrectState = true)]
    class GetIssuesProcessor : StreamedRequestProcessor<SelfDiagnosticsGetIssuesRequest, List<Gardalor.SelfDiagnostics.SelfDiagnosticsIssue>>
    {
        private readonly SelfDiagnosticsService _selfDiagnostics;
        /// <summary>
        /// The constructor hands this queue to the base class as queueReader; whatever
        /// _PrepareDataForSending enqueues is what gets streamed.
        /// </summary>
        private readonly DataQueue<List<Gardalor.SelfDiagnostics.SelfDiagnosticsIssue>> _queue = new DataQueue<List<Gardalor.SelfDiagnostics.SelfDiagnosticsIssue>>(1, false, false);
        private bool _workDone;

        public GetIssuesProcessor(SelfDiagnosticsService selfDiagnostics)
        {
            _selfDiagnostics = selfDiagnostics;
            queueReader = _queue;
        }

        /// <summary>
        /// Nothing to set up; all the work is done in _PrepareDataForSending.
        /// </summary>
        protected override void _Initialize(SelfDiagnosticsGetIssuesRequest request)
        {
        }

        protected override void _PrepareDataForSending(SelfDiagnosticsGetIssuesRequest request)
        {
            List<Gardalor.SelfDiagnostics.SelfDiagnosticsIssue> data = _selfDiagnostics.GetIssuesList().Select(issueState => IssueStateMapper.ToSelfDiagnosticsIssue(issueState)).ToList();
            _queue.Enqueue(data);
            // This is set only after the list is enqueued, so the base class never sees the work
            // as done before the data is in the queue.
            _workDone = true;
        }

        protected override bool _WorkDone
        {
            get { return _workDone; }
        }

        /// <summary>
        /// Nothing to release; the processor holds no resources of its own.
        /// </summary>
        protected override void _Release()
        {
        }
    }
}
