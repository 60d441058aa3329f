namespace Gardalor.Config
{
    public class SingleServerConfigReader : ISingleServerConfigReader
    {
    }
}
