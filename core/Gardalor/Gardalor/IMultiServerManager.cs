using System;
using Gardalor.Config;
using Gardalor.ConfigProviding.Requests.Server.ArchiveInfo;

namespace Gardalor
{
    /// <summary>Keeps the program in touch with every server of the current common config.</summary>
    public interface IMultiServerManager
    {
        void Start(Guid clientId, Func<CommonConfig> getCommonConfig, IArchiveInfoRequestCreator archiveInfoRequestCreator);

        void Stop();
    }
}
