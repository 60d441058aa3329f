namespace Gardalor.Config
{
    /// <summary>What a camera stream is used for.</summary>
    public enum CameraStreamRole
    {
    }
}
