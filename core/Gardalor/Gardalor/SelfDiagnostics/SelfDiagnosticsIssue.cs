using System;

namespace Gardalor.SelfDiagnostics
{
    /// <summary>An issue a server found in itself, as its self-diagnostics report it.</summary>
    [Serializable, GardalorSerializable]
    public class SelfDiagnosticsIssue
    {
        public Guid Id { get; set; }

        public string Description { get; set; }

        public SelfDiagnosticsIssueStatus SelfDiagnosticsIssueStatus { get; set; }
    }
}
