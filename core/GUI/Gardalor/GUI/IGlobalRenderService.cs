namespace Gardalor.GUI
{
    /// <summary>How the program renders video.</summary>
    public interface IGlobalRenderService
    {
    }
}
