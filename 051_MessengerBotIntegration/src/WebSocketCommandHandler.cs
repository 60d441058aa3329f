/*
 * Handles AlarmNotify commands by starting a background channel-status request under the session's
 * request id. Release frees that request's resources.
 */
using System;
using System.Threading.Tasks;
using Gardalor.ClientServer.WebSockets;
using Gardalor.Util.TaskUtility;

[CommandProcessor(CommandType.AlarmNotify)]
internal class WebSocketCommandHandler : IActiveCommandProcessor
{
	private readonly Guid _requestId;
	private readonly IGuidTaskService _clientServerService;

	public WebSocketCommandHandler(ISessionContext context, IGuidTaskService clientServerService)
	{
		// The request id is read once here and shared by the status request and the release.
		_requestId = context.GetRequestId();
		_clientServerService = clientServerService;
	}

	public void Initialize()
	{
	}

	public async Task ProcessCommandAsync(string commandJsonStr)
	{
		// The task is launched, not awaited, so this returns before the status request finishes;
		// commandJsonStr is never read.
		TaskLauncher.LaunchTask(RequestAlarmReaction, "Exception during task execution");
	}

	public async Task ReleaseAsync()
	{
		await _clientServerService.ReleaseResourcesAsync(_requestId);
	}

	private async Task RequestAlarmReaction()
	{
		await _clientServerService.GetChannelStatusAsync(_requestId);
	}
}
