using System;
using Gardalor.ConfigProviding;

namespace Gardalor.ClientServer
{
    /// <summary>Runs a request to a server once and checks that the server is of the product the program works with.</summary>
    public interface IServersRequesterBase
    {
        ServerInfo EnlistActionOnceWithAbortDialogTry(CommonConfigProvider configProvider, Func<ServerInfo> action, ServerUrls serverUrls,
            string extraServiceUrl, string wrongProductTypeMessage);
    }
}
