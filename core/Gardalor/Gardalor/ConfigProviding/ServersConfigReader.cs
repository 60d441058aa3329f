using Gardalor.Config;

namespace Gardalor.ConfigProviding
{
    /// <summary>Gives the servers and channel bindings of the common config in force.</summary>
    public class ServersConfigReader : IServersConfigReader
    {
        private readonly ICommonConfigReader _commonConfigReader;

        public ServersConfigReader(ICommonConfigReader commonConfigReader)
        {
            _commonConfigReader = commonConfigReader;
        }

        public ServersConfig GetConfig()
        {
            return new ServersConfig(_commonConfigReader.GetCommonConfig());
        }
    }
}
