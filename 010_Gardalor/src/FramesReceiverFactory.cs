/*
 * Supplies archive frame receivers for export. Each call creates a new ArchiveFramesReceiver with
 * a fresh ArchiveUrlResolver over the shared archive status and channel type None. Creating
 * fragment receivers is not supported and always throws.
 */
using System;
using Gardalor;
using Gardalor.Archiving;
using Gardalor.ClientServer;
using Gardalor.Config;

internal class FramesReceiverFactory : IService, ArchiveFramesReceiverFactory
{
	private readonly IArchiveStatus _archiveStatus;
	public FramesReceiverFactory(IArchiveStatus archiveStatus)
	{
		this._archiveStatus = archiveStatus;
	}
	public FramesReceiver GetFramesReceiver(ArchiveFramesReceiverParams receiverParams, FramesDistributor framesDistributor, int maxBufferedVideoFrames, User user = null, ServerUrls forceServerUrls = null)
	{
		return new ArchiveFramesReceiver(receiverParams, framesDistributor, maxBufferedVideoFrames, new ArchiveUrlResolver(this._archiveStatus), ArchiveChannelType.None);
	}
	public FragmentsReceiver CreateFragmentsReceiver(AuthInfo authInfo)
	{
		throw new NotSupportedException();
	}
}
