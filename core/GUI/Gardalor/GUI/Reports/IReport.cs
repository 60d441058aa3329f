namespace Gardalor.GUI.Reports
{
    /// <summary>A report the client offers.</summary>
    public interface IReport
    {
    }
}
