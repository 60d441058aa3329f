namespace Gardalor.GUI.PlansViewer
{
    /// <summary>The decoded video provider the plans' live pictures come from (registered by the screen that shows plans).</summary>
    public static class DecodedVideoProviderRegistry
    {
        public static IDecodedVideoProvider Provider { get; private set; }

        public static void Register(IDecodedVideoProvider provider)
        {
            Provider = provider;
        }
    }
}
