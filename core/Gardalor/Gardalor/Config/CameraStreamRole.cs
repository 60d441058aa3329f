namespace Gardalor.Config
{
    /// <summary>What a camera stream is used for.</summary>
    public enum CameraStreamRole
    {
        Main,
        Alternative,
        Archive,
        Analytics,
        MotionDetector,
        VMDA,
        Preview,
        MultiVideo,
        LiveLogMobile,
        LiveLogNotMobile,
        Translation,
        Remote,
        SendingToDataProcessors,
        AlarchiveRecording,
        LxServerRecording,

        // The client roles under the names the cameras tab gives them: the desktop client's grid of
        // views (MultiVideo) and the mobile clients' preview.
        DesktopClient = MultiVideo,
        MobileClient = Preview
    }
}
