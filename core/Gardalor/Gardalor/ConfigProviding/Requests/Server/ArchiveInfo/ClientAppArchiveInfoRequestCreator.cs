using Gardalor.ClientServer;

namespace Gardalor.ConfigProviding.Requests.Server.ArchiveInfo
{
    /// <summary>A client program asks each server for its ServerInfoEx (what its archive supports).</summary>
    public class ClientAppArchiveInfoRequestCreator : IArchiveInfoRequestCreator
    {
        public Request CreateRequest(ServerUrls serverUrls, AuthInfo authInfo)
        {
            return new ServerInfoRequest(serverUrls) { AuthInfo = authInfo };
        }
    }
}
