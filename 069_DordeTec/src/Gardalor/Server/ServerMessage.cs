namespace Gardalor.Server
{
    /// <summary>A message about the server that the shell's parts share (one instance, registered by the installation handler).</summary>
    public class ServerMessage
    {
        public string Text { get; set; } = string.Empty;
    }
}
