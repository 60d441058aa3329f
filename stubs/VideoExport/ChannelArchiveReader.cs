// Stands in for the server's video archive reader (the disk archive of 003_Gardalor, not in the build):
// a channel's recorded frames are the file <data folder>/Archive/{channel id}.frames, the frames in time
// order one after another, each a 32-bit length and the frame as FrameMessageCodec writes it (the form
// of the server's episode files). It makes the receivers that play a channel's archive forward from a
// time and the receivers of its fragments (one fragment from the first to the last frame of a range).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Gardalor;
using Gardalor.Archiving;
using Gardalor.ClientServer;
using Gardalor.Config;
using Gardalor.RealTimeFrameProviding;
using Gardalor.Util;

namespace Stubs.VideoExport
{
    public class ChannelArchiveReader : IService, ArchiveFramesReceiverFactory, IFragmentsReceiver
    {
        public ArchiveFramesReceiverBase GetFramesReceiver(ArchiveFramesReceiverParams receiverParams, FramesDistributor framesDistributor,
            int maxBufferedVideoFrames, User user = null, ServerUrls forceServerUrls = null)
        {
            return new FileFramesReceiver(receiverParams, framesDistributor, maxBufferedVideoFrames);
        }

        public IFragmentsReceiver CreateFragmentsReceiver(AuthInfo authInfo)
        {
            return this;
        }

        public List<VideoFragment> GetOriginalFragments(Guid srcId, DateTime fromTime, DateTime toTime, int maxObjectsNum, AuthInfo authInfo)
        {
            List<DateTime> times = ReadFrames(srcId).Select(frame => frame.TimeStamp).Where(time => time >= fromTime && time <= toTime).ToList();
            var fragments = new List<VideoFragment>();
            if (times.Any() && maxObjectsNum > 0)
            {
                fragments.Add(new VideoFragment(Guid.NewGuid(), new FrameLink(srcId, times.First(), null), new FrameLink(srcId, times.Last(), null), FragmentTypes.Default));
            }
            return fragments;
        }

        private static IEnumerable<RawFrameWrapper> ReadFrames(Guid channelId)
        {
            string file = Path.Combine(AppDataPaths.DataFolder, "Archive", channelId + ".frames");
            if (!File.Exists(file))
            {
                yield break;
            }
            using (var reader = new BinaryReader(File.OpenRead(file)))
            {
                while (reader.BaseStream.Position < reader.BaseStream.Length)
                {
                    yield return FrameMessageCodec.Deserialize(reader.ReadBytes(reader.ReadInt32())).Item2;
                }
            }
        }

        /// <summary>Plays the channel's frames forward from the receiver's start time, one frame at a time, then tells the end.</summary>
        private class FileFramesReceiver : ArchiveFramesReceiverBase
        {
            public FileFramesReceiver(ArchiveFramesReceiverParams receiverParams, FramesDistributor framesDistributor, int maxBufferedVideoFrames)
                : base(receiverParams, framesDistributor, maxBufferedVideoFrames)
            {
            }

            protected override void ArchiveDownloadFramesWorkFunc(ThreadArgs threadArgs)
            {
                var receiverParams = (ArchiveFramesReceiverParams)threadArgs.Parameter;
                try
                {
                    foreach (RawFrameWrapper frame in ReadFrames(receiverParams.ChannelId).Where(frame => frame.TimeStamp >= receiverParams.VideoLink.timestmp))
                    {
                        if (!threadArgs.IsNotCanceled || IsFramesEnough)
                        {
                            return;
                        }
                        if (frame.IsSoundFrame() && receiverParams.SoundLink == null)
                        {
                            continue;
                        }
                        using (var frames = new FrameWithRequestId(receiverParams.SessionId, frame.FrameType, new FrameRef(new[] { frame }, receiverParams.ChannelId),
                            new FrameLink(receiverParams.ChannelId, frame.TimeStamp, null), null))
                        {
                            FrameQueue.NotifyDownloadFramesEnd(frames);
                        }
                    }
                    FrameQueue.NotifyDownloadFramesEnd(new FrameWithRequestId(receiverParams.SessionId, FrameTypes.Video, null, null, true));
                }
                finally
                {
                    FrameQueue.Disconnected(true);
                }
            }
        }
    }
}
