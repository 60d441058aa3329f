/*
 * Factory service that gives archive playback a frame receiver fed from the archive reader and
 * archive type MainWindow currently exposes.
 */
using Gardalor.Archiving;
using Gardalor.ClientServer;
using Gardalor.Config;
using ArchiveChannel;
using ArchiveChannelSDK;
using System;
using Gardalor;

namespace ArchivePlayer
{
    public class LocalArchiveFramesReceiverFabric : IArchiveFramesReceiverFabric, Gardalor.IService
    {
        public IArchiveFramesReceiver GetFramesReceiver(Gardalor.Archiving.ArchiveFramesReceiverParams receiverParams, IFramesDistributor framesDistributor, int maxBufferedVideoFrames, Gardalor.Config.User user = null, Gardalor.ClientServer.ServerUrls forceServerUrls = null)
        {
            // Ignores the user and forced server URL arguments; each call builds a new receiver
            // around a new ArchiveChannelPlayer, reading MainWindow's reader and type at call
            // time.
            return new LocalArchFramesReceiver(receiverParams, framesDistributor, maxBufferedVideoFrames, new ArchiveChannelPlayer(MainWindow.GetArchiveReader()), MainWindow.GetArchiveType());
        }

        public IArchiveFragmentsReceiver CreateFragmentsReceiver(Gardalor.AuthInfo authInfo)
        {
            throw new NotImplementedException();
        }
    }
}
