namespace Gardalor.Config
{
    /// <summary>A program's reader of its servers' settings.</summary>
    public class MultiServerConfigReader : IMultiServerConfigReader
    {
        private readonly ICommonConfigReader _commonConfigReader;

        public MultiServerConfigReader()
        {
        }

        public MultiServerConfigReader(ICommonConfigReader commonConfigReader)
        {
            _commonConfigReader = commonConfigReader;
        }

        public string GetServerName(System.Guid serverId)
        {
            return _commonConfigReader?.GetCommonConfig().GetServer(serverId)?.Name ?? string.Empty;
        }
    }
}
