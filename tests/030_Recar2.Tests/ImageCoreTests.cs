using System;
using System.Drawing;
using System.IO;
using System.Linq;
using Recar2.Core;
using Recar2.Internals;
using Recar2.Utility;
using Xunit;

namespace Recar2.Tests
{
    public class ImageCoreTests
    {
        private static string MakePicture()
        {
            var file = Path.Combine(Path.GetTempPath(), $"recar2-{Guid.NewGuid():N}.png");
            using (var bitmap = new Bitmap(320, 160))
            using (var graphics = Graphics.FromImage(bitmap))
            {
                graphics.Clear(Color.Gray);
                graphics.FillRectangle(Brushes.White, 80, 60, 160, 40);
                bitmap.Save(file);
            }
            return file;
        }

        [Fact]
        public void ProcessImage_is_refused_without_a_licence_and_the_trial_reads_expired()
        {
            using (var core = new ImageCore())
            {
                core.Initialize();
                var file = MakePicture();
                Assert.Throws<UnauthorizedAccessException>(() => core.ProcessImage(file));
                Assert.Equal(TrialState.Expired, core.TrialState);
                // The refusal is kept: no second try passes.
                Assert.Throws<UnauthorizedAccessException>(() => core.ProcessImageByVariants(new Dalledor.Imaging.Matrix(10, 10)));
            }
        }

        [Fact]
        public void ProcessImage_behind_the_licence_reads_file_bitmap_and_matrix_and_frees_the_channel()
        {
            using (var core = new ImageCore(new ImageCoreInitializationParameters { ImageProcessChannelCount = 2, ProtectionService = new TestLicence() }))
            {
                core.Initialize();
                var file = MakePicture();
                // The kernel stand-in reads no symbols: no plate, and no canned one.
                Assert.Empty(core.ProcessImage(file));
                Assert.Empty(core.ProcessImageAsync(file, 1).Result);
                using (var bitmap = new Bitmap(file))
                    Assert.Empty(core.ProcessImage(bitmap, 1));
                Assert.Empty(core.ProcessImageByVariants(new Dalledor.Imaging.Matrix(bitmap: new Bitmap(file))));
                Assert.Null(core.TrialState);
                // Only image channels process images.
                Assert.Throws<ArgumentException>(() => core.ProcessImage(file, 5));
                Assert.Throws<ArgumentOutOfRangeException>(() => new ImageCoreInitializationParameters { ImageProcessChannelCount = 17 });
            }
        }

        [Fact]
        public void ImageProcessLimiter_lets_count_images_through_each_interval()
        {
            var limiter = new ImageProcessLimiter(TimeSpan.FromMinutes(1), 2);
            var start = new DateTime(2024, 1, 1, 12, 0, 0);
            Assert.True(limiter.CanProcessed(start));
            Assert.True(limiter.CanProcessed(start.AddSeconds(10)));
            Assert.False(limiter.CanProcessed(start.AddSeconds(59)));
            Assert.True(limiter.CanProcessed(start.AddSeconds(60)));
            Assert.True(new ImageProcessLimiter(TimeSpan.FromMinutes(1), 0).CanProcessed(start));
        }

        [Fact]
        public void StencilsImagesCreater_saves_a_picture_of_each_stencil_of_each_model()
        {
            var folder = Path.Combine(Path.GetTempPath(), $"recar2-stencils-{Guid.NewGuid():N}");
            new StencilsImagesCreater { ImageWidth = 200, ImageHeight = 100 }.SaveImages(folder);
            var files = Directory.GetFiles(Path.Combine(folder, "ru")).Select(Path.GetFileName).OrderBy(f => f).ToArray();
            Assert.Equal(new[] { "ru.1.png", "ru.2.png" }, files);
            using (var bitmap = new Bitmap(Path.Combine(folder, "ru", "ru.1.png")))
            {
                Assert.Equal(200, bitmap.Width);
                Assert.Equal(Color.Black.ToArgb(), bitmap.GetPixel(10, 20).ToArgb());
            }
            Assert.Throws<ArgumentException>(() => new StencilsImagesCreater().SaveImages(""));
        }

        [Fact]
        public void Channel_settings_reach_the_process_unit_on_Apply_and_name_timeouts_in_milliseconds()
        {
            using (var core = new VideoCore(new VideoCoreInitializationParameters { VideoProcessChannelCount = 1, VideoOnlyViewChannelCount = 1, LookupVideoSources = false }))
            {
                var settings = core.Settings.Channel(0);
                settings.FrameQueueSize.Value = 5;
                settings.BlockDirectionUp.Value = true;
                var configuration = core._kernel.VideoChannels[0].ProcessUnit.Configuration;
                Assert.NotEqual(5, configuration.Parameters.FrameQueueSize);
                core.Settings.Apply();
                Assert.Equal(5, configuration.Parameters.FrameQueueSize);
                Assert.True(configuration.Parameters.BlockUp);

#pragma warning disable 612
                Assert.Equal(10000, core.Settings["Kernel.VideoChannel0", "DecisionKeepTimeout"]);
                core.Settings["Kernel.VideoChannel0.Decision", "MotionTimeout"] = 2500;
#pragma warning restore 612
                Assert.Equal(TimeSpan.FromMilliseconds(2500), settings.MotionTimeout.Value);
                Assert.Throws<ArgumentOutOfRangeException>(() => settings.FrameQueueSize.Value = 0);

                core.Settings.SetDefaults();
                core.Settings.Apply();
                Assert.Equal(25, configuration.Parameters.FrameQueueSize);
                // An unknown channel is refused.
                Assert.Throws<ArgumentException>(() => core.Settings.Channel(7));
            }
        }
    }
}
