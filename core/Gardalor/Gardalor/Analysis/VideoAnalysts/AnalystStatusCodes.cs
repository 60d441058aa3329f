using System;

namespace Gardalor.Analysis.VideoAnalysts
{
    /// <summary>
    /// State of a base analyst's detection engine, handed to its dependent analysts with each frame.
    /// </summary>
    [Flags]
    public enum AnalystStatusCodes
    {
        None = 0,
        ModuleNotInstalled = 1,
        OpenclNotInstalledError = 2,
        GpuError = 4,
    }
}
