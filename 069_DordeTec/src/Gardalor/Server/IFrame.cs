namespace Gardalor.Server
{
    /// <summary>A frame the server hands on (DemoDialogs names the type; no member of it is used here).</summary>
    public interface IFrame
    {
    }
}
