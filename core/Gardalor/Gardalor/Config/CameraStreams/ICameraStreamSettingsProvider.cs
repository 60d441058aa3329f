namespace Gardalor.Config.CameraStreams
{
    /// <summary>
    /// The settings of the cameras' streams.
    /// </summary>
    public interface ICameraStreamSettingsProvider
    {
        /// <summary>The UDP port a stream of this kind is sent to by multicast.</summary>
        int GetMulticastPort(StreamTypes streamType);

        /// <summary>The streams switched on for the camera.</summary>
        System.Collections.Generic.List<StreamTypes> GetEnabledStreamTypes(System.Guid cameraId);
    }
}
