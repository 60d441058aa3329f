using Gardalor.Config;

namespace Gardalor.RealTimeFrameProviding
{
    /// <summary>Makes the links of the program to its camera channels.</summary>
    public class MediaServices
    {
        public static MediaServices Instance { get; } = new MediaServices();

        public CameraService ConstructCameraService(SecChannel channel)
        {
            return new CameraService(channel);
        }
    }
}
