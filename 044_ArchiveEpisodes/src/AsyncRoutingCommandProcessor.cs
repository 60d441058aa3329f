/*
 * Routes every command, camera commands included, through the base class's per-server splitting
 * path.
 */
using Gardalor;
using Gardalor.RealTimeFrameProviding;

using Gardalor.Config;
using ConfigProviding = Gardalor.Config.ConfigProviding;
public class AsyncRoutingCommandProcessor : RoutingCommandProcessor
{
    public AsyncRoutingCommandProcessor(AuthInfo authInfo, ConfigProviding.IServerForChannelResolver serverForChannelResolver)
        : base(authInfo, serverForChannelResolver)
    {
    }

    /// <summary>
    /// Bypasses the base ExecCommand, which would send camera commands to IpDeviceCommandsService
    /// instead.
    /// </summary>
    public override void ExecCommand(ChannelCommand command, bool executeAsync = true)
    {
        ProxyExecution(command, executeAsync);
    }
}
