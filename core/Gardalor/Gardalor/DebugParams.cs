namespace Gardalor
{
    /// <summary>
    /// Service parameters an installation may change (application settings), with their defaults.
    /// </summary>
    public class DebugParams
    {
        public static DebugParams Instance { get; } = new DebugParams();

        public DebugServicesParams DebugServicesParams { get; } = new DebugServicesParams();

        public DebugServerParams DebugServerParams { get; } = new DebugServerParams();

        public DebugVisualizationParams DebugVisualizationParams { get; } = new DebugVisualizationParams();

        public DebugSmartAssistantParams DebugSmartAssistantParams { get; } = new DebugSmartAssistantParams();
    }
}
