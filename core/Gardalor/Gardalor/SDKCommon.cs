using System.Windows.Threading;

namespace Gardalor
{
    /// <summary>What the program and its plug-ins share about running work on the UI thread.</summary>
    public static class SDKCommon
    {
        /// <summary>The priority of work a plug-in or screen queues to the UI thread.</summary>
        public const DispatcherPriority DefaultPluginDispatcherPriority = DispatcherPriority.Background;
    }
}
