using Gardalor;

/// <summary>Provides the key frames the client shows in place of video (channels that show only I-frames) while started.</summary>
internal class SpecialIframeProvider : IStartable
{
    public bool IsStarted { get; private set; }

    void IStartable.Start()
    {
        IsStarted = true;
    }

    void IStartable.Stop()
    {
        IsStarted = false;
    }
}
