namespace Gardalor.Config
{
    /// <summary>
    /// A channel's definition together with its bindings (server, rights).
    /// </summary>
    public class ChannelConfig
    {
        public ChannelConfig(SecChannel chDef, ChannelBindings bindings)
        {
            ChDef = chDef;
            Bindings = bindings;
        }

        public SecChannel ChDef { get; }

        public ChannelBindings Bindings { get; }
    }
}
