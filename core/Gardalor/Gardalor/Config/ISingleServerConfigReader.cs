namespace Gardalor.Config
{
    /// <summary>Reads the settings of the server the program runs on (or is connected to).</summary>
    public interface ISingleServerConfigReader
    {
        /// <summary>The id of the server the program runs as; Guid.Empty in a program that runs no server.</summary>
        System.Guid TryGetServerId();

        /// <summary>This server's configuration; null while there is none.</summary>
        SingleServerConfig TryGetSingleServerConfig();
    }
}
