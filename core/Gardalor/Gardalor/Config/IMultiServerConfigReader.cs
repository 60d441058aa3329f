namespace Gardalor.Config
{
    /// <summary>Reads the settings of the system's servers from the common config.</summary>
    public interface IMultiServerConfigReader
    {
    }
}
