namespace Gardalor.Server
{
    /// <summary>The description file a common installer carries (XML): the server edition it installs.</summary>
    public class CommonInstallerDescription
    {
        public ServerEditions ServerEdition { get; set; }
    }
}
