namespace Gardalor.Monitoring
{
    /// <summary>A channel's name and whether its camera works.</summary>
    internal class CameraStatistic
    {
        public string Name { get; set; }

        public CameraStatus ConnectionStatus { get; set; }
    }
}
