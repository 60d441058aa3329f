/*
 * Singleton, disposable service that lists remote streams asynchronously. It checks whether the
 * caller may open a stream on a channel in live or archive mode, and reports active streams and
 * client sessions.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Gardalor;

[ServiceRegMode(ServiceRegModeAttribute.Mode.Singleton)]
internal interface IRemoteStreamService : IService, IDisposable
{
	Task<RemoteStreamsInfo> GetStreamsAsync(CancellationToken cancellationToken);
	bool AuthorizeStream(Guid streamId, Guid channelId, AuthInfo authInfo, bool isArchive);
	bool IsStreamActive(Guid streamId);
	IEnumerable<ClientSession> GetActiveStreams();
}
