namespace Gardalor.ClientServer.Rest.Channels.JsonObjects
{
    /// <summary>The settings of a camera's main and alternative streams.</summary>
    public class RestStreamsSettings
    {
        public RestStreamSettings MainStreamSettings { get; set; }

        public RestStreamSettings AlternativeStreamSettings { get; set; }

        public RestStreamSettings SecondAlternativeStreamSettings { get; set; }

        public RestStreamSettings ThirdAlternativeStreamSettings { get; set; }
    }
}
