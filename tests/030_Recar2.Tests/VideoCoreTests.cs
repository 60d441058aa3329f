using System;
using System.Collections.Concurrent;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using Dalledor.Storage;
using Dalledor.Video;
using Recar2.Algorithms;
using Recar2.Core;
using Xunit;
using Matrix = Recar2.Algorithms.Primitives.Matrix;

namespace Recar2.Tests
{
    public class VideoCoreTests
    {
        /// <summary>A grey video (Debian's ffmpeg): a white box crosses it from the 2nd to the 4th second.</summary>
        private static string MakeVideo()
        {
            var file = Path.Combine(Path.GetTempPath(), $"recar2-{Guid.NewGuid():N}.mp4");
            var ffmpeg = Process.Start(new ProcessStartInfo("ffmpeg",
                $"-v error -y -f lavfi -i color=c=gray:s=320x180:d=5 -f lavfi -i color=c=white:s=100x40 -filter_complex \"[0][1]overlay=x='if(between(t,2,4),20+100*(t-2),-300)':y=60:shortest=1,format=yuv420p\" -r 10 \"{file}\"")
            { UseShellExecute = false });
            ffmpeg.WaitForExit();
            Assert.Equal(0, ffmpeg.ExitCode);
            return file;
        }

        [Fact]
        public void Started_video_core_raises_motion_and_the_unrecognized_decision_of_a_passing_object()
        {
            var video = MakeVideo();
            var parameters = new VideoCoreInitializationParameters { VideoProcessChannelCount = 1, VideoOnlyViewChannelCount = 0, ProtectionService = new TestLicence() };
            using (var core = new VideoCore(parameters))
            {
                core.Initialize();
                Assert.Contains(core.VideoManager.Providers, p => p.Name == "File");
                core.Channels[0].VideoSource = core.VideoManager.CreateVideoSource("File", video);
                var motions = new ConcurrentQueue<bool>();
                var numbers = new ConcurrentQueue<NumberRecognizedEventArgs>();
                core.MotionDetected += (s, e) => motions.Enqueue(e.HaveMotion);
                core.NumberRecognized += (s, e) => numbers.Enqueue(e);
                core.Start();
                var until = DateTime.Now.AddSeconds(20);
                while (numbers.IsEmpty && DateTime.Now < until)
                    Thread.Sleep(100);
                core.Stop();

                Assert.Equal(new[] { true, false }, motions.Take(2));
                var number = Assert.Single(numbers);
                Assert.Equal("-", number.Number.Text);
                Assert.True(number.Number.IsUndefined);
                Assert.Same(core.Channels[0], number.Channel);
                Assert.Equal(640, number.Matrix.Width);
            }
        }

        [Fact]
        public void A_process_unit_initialized_again_still_raises_its_decisions()
        {
            var video = MakeVideo();
            var parameters = new VideoCoreInitializationParameters { VideoProcessChannelCount = 1, VideoOnlyViewChannelCount = 0, ProtectionService = new TestLicence() };
            using (var core = new VideoCore(parameters))
            {
                core.Initialize();
                var unit = ((VideoChannel)core.Channels[0]).ProcessUnit;
                unit.Deinit();
                unit.Initialize();
                core.Channels[0].VideoSource = core.VideoManager.CreateVideoSource("File", video);
                var numbers = new ConcurrentQueue<NumberRecognizedEventArgs>();
                core.NumberRecognized += (s, e) => numbers.Enqueue(e);
                core.Start();
                var until = DateTime.Now.AddSeconds(20);
                while (numbers.IsEmpty && DateTime.Now < until)
                    Thread.Sleep(100);
                core.Stop();

                Assert.Single(numbers);
            }
        }

        [Fact]
        public void Video_core_does_not_start_without_a_licence()
        {
            using (var core = new VideoCore(new VideoCoreInitializationParameters { VideoProcessChannelCount = 1, LookupVideoSources = false }))
            {
                core.Initialize();
                Assert.Throws<UnauthorizedAccessException>(() => core.Start());
                Assert.False(((VideoChannel)core.Channels[0]).IsWorking);
            }
        }

        [Fact]
        public void Frame_queue_drops_the_oldest_frame_when_full_and_keeps_the_newest_on_resize()
        {
            var queue = new FrameQueue(2);
            Assert.False(queue.Enqueue(new Matrix(1, 1, new byte[] { 1 }), DateTime.Now, null));
            Assert.False(queue.Enqueue(new Matrix(1, 1, new byte[] { 2 }), DateTime.Now, null));
            Assert.True(queue.Enqueue(new Matrix(1, 1, new byte[] { 3 }), DateTime.Now, null));
            Assert.Equal(2, queue.TryDequeue().Matrix.Data[0]);
            Assert.Equal(3, queue.TryDequeue().Matrix.Data[0]);
            Assert.Null(queue.TryDequeue());
        }

        [Fact]
        public void Plate_denormalizer_gives_russian_plates_in_cyrillic_only()
        {
            var denormalizer = new PlateDenormalizer(new ModelProvider());
            Assert.Equal("а123вс77", denormalizer.ConvertToCyrillic(new Plate("A123BC77", "ru.1", null, 0.9)).Number);
            Assert.Equal("A123BC77", denormalizer.ConvertToCyrillic(new Plate("A123BC77", "de.1", null, 0.9)).Number);
        }

        private sealed class Context : IVideoChannelContext
        {
            public int VideoChannelId => 0;
            public Dalledor.Diagnostics.Logs.ILog Log { get; } = Dalledor.Diagnostics.Logs.LogManager.GetLog("test");
            public IVideoSource VideoSource { get; set; }
            public bool IsWorking { get; set; }
            public event EventHandler VideoChannelStarted;
            public event EventHandler VideoChannelStopped;
            public void Started() => VideoChannelStarted?.Invoke(this, EventArgs.Empty);
        }

        private sealed class Source : IVideoSource
        {
            public int Restarts;
            public string Address => "test";
            public VideoSourceState State { get; set; } = VideoSourceState.Running;
            public event EventHandler<VideoFrameEventArgs> FrameReceived { add { } remove { } }
            public void Open() { }
            public void Start() => Interlocked.Increment(ref Restarts);
            public void Stop() { }
            public void Dispose() { }
        }

        [Fact]
        public void Reconnection_restarts_a_source_that_stopped_sending_frames_and_reads_its_stored_parameters()
        {
            var source = new Source();
            var context = new Context { VideoSource = source, IsWorking = true };
            using (var feature = new ReconnectionFeature(context))
            {
                feature.Load(new XmlObjectStorage(System.Xml.Linq.XElement.Parse(
                    "<F><UpdateMatrixTimeout Value='00:00:00.2'/><ReconnectionTimeout Value='00:00:00.1'/><RetryCount Value='1'/></F>")));
                Assert.Equal(TimeSpan.FromMilliseconds(200), feature.Parameters.UpdateMatrixTimeout);
                context.Started();
                feature.OnMatrixUpdated(new VideoFrameEventArgs(DateTime.Now, null));
                var until = DateTime.Now.AddSeconds(5);
                while (source.Restarts == 0 && DateTime.Now < until)
                    Thread.Sleep(50);
                Assert.True(source.Restarts > 0);

                // Stopped channels are not reconnected. An attempt that found the channel working just
                // before may still restart it, so the count is taken once it is done.
                context.IsWorking = false;
                Thread.Sleep(600);
                var restarts = source.Restarts;
                Thread.Sleep(600);
                Assert.Equal(restarts, source.Restarts);
            }
        }

        [Fact]
        public void Unlimited_reconnection_ends_once_frames_come_again()
        {
            var source = new Source();
            var context = new Context { VideoSource = source, IsWorking = true };
            using (var feature = new ReconnectionFeature(context))
            {
                feature.Load(new XmlObjectStorage(System.Xml.Linq.XElement.Parse(
                    "<F><UpdateMatrixTimeout Value='00:00:01'/><ReconnectionTimeout Value='00:00:00.5'/><RetryCount Value='0'/></F>")));
                context.Started();
                feature.OnMatrixUpdated(new VideoFrameEventArgs(DateTime.Now, null));
                var until = DateTime.Now.AddSeconds(10);
                while (source.Restarts == 0 && DateTime.Now < until)
                    Thread.Sleep(10);
                Assert.True(source.Restarts > 0);

                until = DateTime.Now.AddSeconds(3);
                while (DateTime.Now < until)
                {
                    feature.OnMatrixUpdated(new VideoFrameEventArgs(DateTime.Now, null));
                    Thread.Sleep(20);
                }
                context.IsWorking = false;
                Assert.Equal(1, source.Restarts);
            }
        }
    }
}
