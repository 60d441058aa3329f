/*
 * Creates archive receivers that all share the ArchiveIntervalsStorage given to the constructor.
 * Frame receivers are ArchiveFramesReceiver2 instances. The stored inner factory is passed on to
 * their workers. Fragment receivers read from the same storage.
 */
using Gardalor;
using Gardalor.Archiving;
using Gardalor.ClientServer;
using Gardalor.Config;

internal class FramesReceiverFactory : IService, ArchiveFramesReceiverFactory
{
	private readonly ArchiveIntervalsStorage _intervalsStorage;
	private readonly ArchiveFramesReceiverFactory _framesReceiverfabric;

	public FramesReceiverFactory(ArchiveIntervalsStorage intervalsStorage, ArchiveFramesReceiverFactory framesReceiverfabric)
	{
		_intervalsStorage = intervalsStorage;
		_framesReceiverfabric = framesReceiverfabric;

	}

	/// <summary>
	/// Returns a new receiver on each call. The optional user and server URLs are forwarded
	/// unchanged.
	/// </summary>
	public ArchiveFramesReceiverBase GetFramesReceiver(ArchiveFramesReceiverParams receiverParams, FramesDistributor framesDistributor, int maxBufferedVideoFrames, Gardalor.Config.User user = null, Gardalor.ClientServer.ServerUrls forceServerUrls = null )
	{

		return new ArchiveFramesReceiver2(_intervalsStorage, _framesReceiverfabric, receiverParams, framesDistributor, maxBufferedVideoFrames, user, forceServerUrls);
	}

	public IFragmentsReceiver CreateFragmentsReceiver(AuthInfo authInfo)
	{
		// The returned receiver reads fragments only from the shared storage.
		return new FragmentsReceiver(_intervalsStorage);
	}
}
