namespace Recar2.Core
{
    /// <summary>How far a process unit got with its frames, in order: each stage passes the ones before.</summary>
    public enum ProcessUnitStage
    {
        NotActive,
        Unknown,
        NoMotion,
        Motion,
        Locate,
        Recognition,
        Decision
    }
}
