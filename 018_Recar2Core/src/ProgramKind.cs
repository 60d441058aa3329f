namespace Recar2.Core
{
    /// <summary>The kind of program the kernel runs in.</summary>
    public enum ProgramKind
    {
        Sdk,
        Application
    }
}
