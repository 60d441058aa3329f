namespace Gardalor.Config
{
    /// <summary>The common frame sizes (width x height) offered for a device whose model lists none.</summary>
    public enum VideoResolutions
    {
        R352x240,
        R352x288,
        R640x480,
        R704x576,
        R800x600,
        R1024x768,
        R1280x720,
        R1280x960,
        R1280x1024,
        R1600x1200,
        R1920x1080,
        R2048x1536,
        R2560x1440,
        R2592x1944,
        R3840x2160
    }
}
