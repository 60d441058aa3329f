/*
 * Supplies the archive services with receivers for one fixed episode. EpisodeReceiverFactory
 * builds ArchiveFramesReceiver instances bound to its episode id, and an intervals provider for
 * the same episode. ProviderFactory wraps a receiver factory in a real-time frame provider for a
 * channel.
 */
using System;
using Gardalor;
using Gardalor.ClientServer;

public class EpisodeReceiverFactory : IService, ArchiveFramesReceiverFactory
{
    private readonly long _episodeId;

    private readonly Gardalor.Config.ICommonConfigReader _commonConfigReader;

    private readonly IUserAuthentication _userAuthenticationService;

    public EpisodeReceiverFactory(
        long episodeId,
        Gardalor.Config.ICommonConfigReader commonConfigReader,
        IUserAuthentication userAuthenticationService)
    {
        _episodeId = episodeId;
        _commonConfigReader = commonConfigReader;
        _userAuthenticationService = userAuthenticationService;
    }

    public ArchiveFramesReceiverBase GetFramesReceiver(
        Gardalor.Archiving.ArchiveFramesReceiverParams receiverParams,
        FramesDistributor framesDistributor,
        int maxBufferedVideoFrames,
        Gardalor.Config.User user, ServerUrls forceServerUrls)
    {
        // The current credentials are used unless a user is given, whose credentials then take
        // precedence.
        AuthInfo authInfo = AuthInfo.GetCurrent();
        if (user != null)
        {
            authInfo = user.GetAuthInfo();
        }

        // The receiver gets the forced URLs exactly as passed, null included, and with a non-null
        // episode id it always requests episode frames.
        var urls = forceServerUrls;
        return new ArchiveFramesReceiver(
            receiverParams, framesDistributor, maxBufferedVideoFrames, authInfo, urls, _episodeId);
    }

    public IFragmentsReceiver CreateFragmentsReceiver(AuthInfo a)
    {
        // The intervals provider is built from the stored episode id, config reader and
        // authentication service.
        return new Gardalor.GUI.ArchiveEpisodes.ArchiveEpisodeIntervalsProvider(_episodeId, _commonConfigReader,
            _userAuthenticationService);
    }
}

public class ProviderFactory : IProviderFactory
{
    private readonly ArchiveFramesReceiverFactory _framesProviderService;

    public ProviderFactory(ArchiveFramesReceiverFactory injectedArchiveService)
    {
        _framesProviderService = injectedArchiveService; 
    }

    public IFrameProvider Create(bool forForward, Guid channelId, bool oneVideoFrameOnly)
    {
        // Only the stored receiver factory and the channel id are passed on; the remaining
        // arguments are fixed as null, null and false.
        return new ArchiveRealTimeVideoFramesProviderForArchiveServiceWithStartParamsOnServer(_framesProviderService, channelId, null, null, false);
    }
}
