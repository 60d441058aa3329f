namespace Dalledor.Diagnostics.Logs
{
    /// <summary>The detailed trace: written only while a tracer is set.</summary>
    public static class Tracing
    {
        public static ITracer Tracer { get; set; }
    }
}
