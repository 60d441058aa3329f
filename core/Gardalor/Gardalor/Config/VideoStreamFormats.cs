namespace Gardalor.Config
{
    /// <summary>The video format of a camera stream.</summary>
    public enum VideoStreamFormats
    {
    }
}
