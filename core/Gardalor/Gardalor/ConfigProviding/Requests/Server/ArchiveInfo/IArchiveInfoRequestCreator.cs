using Gardalor.ClientServer;

namespace Gardalor.ConfigProviding.Requests.Server.ArchiveInfo
{
    /// <summary>Makes the request with which a program asks a server about its archive.</summary>
    public interface IArchiveInfoRequestCreator
    {
        Request CreateRequest(ServerUrls serverUrls, AuthInfo authInfo);
    }
}
