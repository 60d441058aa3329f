/*
 * Two HTTP processors built on ConfigAwareProcessor. IssueListProcessor returns the current
 * self-diagnostics issues as indented JSON, mapped the same way as in GetIssuesProcessor.
 * InjectorReporter reads its Problem field and pushes a negative issue for the selected scenario,
 * waits, and then pushes the matching positive issue on the same thread. Both processors share the
 * self-diagnostics service given to their constructors.
 */
using Newtonsoft.Json;
using System.Linq;
using System.Threading;
using Gardalor.ClientServer.SelfDiagnostics;
using Gardalor.Config;
using Gardalor.SelfDiagnostics;
using Gardalor.SelfDiagnostics.Issues;
using Gardalor.ConfigProviding;
using CommonTools;


internal class IssueListProcessor : ConfigAwareProcessor
{
    private readonly SelfDiagnosticsService _selfDiagnostics;

    public IssueListProcessor(Gardalor.Config.ICommonConfigReader commonConfigReader, SelfDiagnosticsService selfDiagnostics): base(commonConfigReader)
    {
        _selfDiagnostics = selfDiagnostics;
    }

    protected override object CreateResponse(HttListenerContextWrapper context)
    {
        // Each issue state becomes its wire form first, so the JSON has the same shape as the
        // streamed issue list.
        var issues = _selfDiagnostics.GetIssuesList().Select(issueState => IssueStateMapper.ToSelfDiagnosticsIssue(issueState)).ToList();
        return JsonConvert.SerializeObject(issues, Formatting.Indented);
    }
}

internal class InjectorReporter : ConfigAwareProcessor
{
    /// <summary>
    /// Selects the scenario; an empty or unknown value matches no case, and the response is then
    /// only null.
    /// </summary>
    public string Problem = string.Empty;

    private readonly SelfDiagnosticsController _selfDiagnostics;

    public InjectorReporter(Gardalor.Config.ICommonConfigReader commonConfigReader, SelfDiagnosticsService selfDiagnostics) : base(commonConfigReader)
    {
        // The service is cast through object to the controller type, which the pushes below use as
        // an IIssueReporter.
        _selfDiagnostics = (SelfDiagnosticsController)(object)selfDiagnostics;
    }

    protected override object CreateResponse(HttListenerContextWrapper context)
    {
        switch (Problem)
        {
            case "archive":
                ((IIssueReporter)_selfDiagnostics).PushNegativeIssue(new IssueState(IssueCode.ArchivingServerOffline) { Source = "HttpApi" });
                // The request thread blocks for one second, so the response waits until the
                // positive push is done.
                Thread.Sleep(1000);
                ((IIssueReporter)_selfDiagnostics).PushPositiveIssue(new IssueState(IssueCode.ArchivingServerOffline) { Status = IssueStatus.Positive, Source = "HttpApi" });
                break;
            case "highloadcpu":
                ((IIssueReporter)_selfDiagnostics).PushNegativeIssue(new IssueState(IssueCode.ServerHighLoadCpu) { Source = "HttpApi", IssueKeyInfo = 90.ToString() });
                // This pause is ten seconds, compared with one second for the archive case.
                Thread.Sleep(10000);
                ((IIssueReporter)_selfDiagnostics).PushPositiveIssue(new IssueState(IssueCode.ServerHighLoadCpu) { Status = IssueStatus.Positive, Source = "HttpApi", IssueKeyInfo = 90.ToString() });
                break;
            case "highloadmem":
                ((IIssueReporter)_selfDiagnostics).PushNegativeIssue(new IssueState(IssueCode.ServerHighLoadMem) { Source = "HttpApi", IssueKeyInfo = 90.ToString() });
                Thread.Sleep(10000);
                ((IIssueReporter)_selfDiagnostics).PushPositiveIssue(new IssueState(IssueCode.ServerHighLoadMem) { Status = IssueStatus.Positive, Source = "HttpApi", IssueKeyInfo = 90.ToString() });
                break;
        }
        // The response is always null; the only effect of the handler is the pushed issues.
        return null;
    }
}
