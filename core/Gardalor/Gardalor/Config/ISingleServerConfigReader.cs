namespace Gardalor.Config
{
    /// <summary>Reads the settings of the server the program runs on (or is connected to).</summary>
    public interface ISingleServerConfigReader
    {
        /// <summary>This server's id.</summary>
        System.Guid TryGetServerId();
    }
}
