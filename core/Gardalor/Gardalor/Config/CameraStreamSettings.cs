namespace Gardalor.Config
{
    /// <summary>The settings of one stream of a camera.</summary>
    public class CameraStreamSettings
    {
    }
}
