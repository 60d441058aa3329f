/*
 * Handles a client request to force-remove one self-diagnostics issue. It converts the wire form
 * of the issue to an issue state and asks the self-diagnostics service to remove it or change its
 * actuality.
 */
using Gardalor.ClientServer;
using Gardalor.ClientServer.SelfDiagnostics;
using Gardalor.ConfigProviding;
using Gardalor.SelfDiagnostics.Issues;


namespace ConfigStorage.RequestProcessors.SelfDiagnostics
{
    [RequestProcessorRegInfo(NeedAuth = true, NeedConfig = true, NeedLicense = true, NeedSameVersion = false)]
    class ForceRemoveIssueProcessor : RequestProcessor<SelfDiagnosticsForceRemoveIssueRequest>
    {
        #region Constructors

        public ForceRemoveIssueProcessor(SelfDiagnosticsService selfDiagnostics)
        {
            _selfDiagnostics = selfDiagnostics;
        }

        #endregion

        #region RequestProcessor

        public override string ToString()
        {
            return "ForceRemoveIssueProcessor";
        }

        protected override void ProcessRequestInternal(SelfDiagnosticsForceRemoveIssueRequest request)
        {
            // A request with no issue is ignored without error.
            if (request.SelfDiagnosticsIssue == null)
                return;

            // Only the code, source and key info of the mapped state are passed on, and together
            // they identify which issue to remove or change.
            var issue = IssueStateMapper.FromSelfDiagnosticsIssue(request.SelfDiagnosticsIssue);
            _selfDiagnostics.RemoveOrChangeActualityState(issue.Code, issue.Source, issue.IssueKeyInfo);
        }

        #endregion

        #region Private members

        private readonly SelfDiagnosticsService _selfDiagnostics;

        #endregion
    }
}
