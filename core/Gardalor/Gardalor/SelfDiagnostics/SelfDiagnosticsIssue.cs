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

        /// <summary>The kind of issue (the name of its code), the part of the server that found it and what it is about.</summary>
        public string Code { get; set; }

        public string Source { get; set; }

        public string IssueKeyInfo { get; set; }
    }
}
