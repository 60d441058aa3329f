namespace Gardalor.GUI
{
    public class GlobalRenderService : IGlobalRenderService
    {
    }
}
