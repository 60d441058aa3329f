namespace Gardalor.ClientServer.Rest.Channels.JsonObjects
{
    /// <summary>One of a camera's network ports: its default number and the number it is reached at.</summary>
    public class RestExternalNetworkPortInfo
    {
        public int DefaultPortValue { get; set; }

        public int PortValue { get; set; }

        public bool IsExternallyDefined { get; set; }
    }
}
