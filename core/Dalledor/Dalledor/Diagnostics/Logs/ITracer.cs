namespace Dalledor.Diagnostics.Logs
{
    /// <summary>Writes the detailed trace.</summary>
    public interface ITracer
    {
        void Write(string message);
    }
}
