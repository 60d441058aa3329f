using System.Windows.Interop;
using System.Windows.Media;

/// <summary>The client's process-wide state.</summary>
internal static class AppState
{
    /// <summary>When set, unhandled exceptions are left to the dispatcher's handler.</summary>
    public static bool DisableExceptionHandling { get; set; }

    public static bool IsHardwareGpuAccelerationDisable()
    {
        return RenderOptions.ProcessRenderMode == RenderMode.SoftwareOnly;
    }
}
