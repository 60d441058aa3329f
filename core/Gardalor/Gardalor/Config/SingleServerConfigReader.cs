namespace Gardalor.Config
{
    public class SingleServerConfigReader : ISingleServerConfigReader
    {
        public System.Guid TryGetServerId()
        {
            return Gardalor.ClientServer.GlobalSettings.GetServerId();
        }
    }
}
