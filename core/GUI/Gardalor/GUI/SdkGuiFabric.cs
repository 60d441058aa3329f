namespace Gardalor.GUI
{
    public class SdkGuiFabric : ISdkGuiFabric
    {
    }
}
