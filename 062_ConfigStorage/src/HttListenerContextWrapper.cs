using Gardalor.ClientServer;

/// <summary>The HTTP request a ConfigAwareProcessor answers.</summary>
internal class HttListenerContextWrapper
{
    public HttListenerContextWrapper(RawRequestContext context)
    {
        Context = context;
    }

    public RawRequestContext Context { get; }
}
