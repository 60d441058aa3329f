using System;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Recar2;
using Recar2.Utility;

namespace Recar2Example
{
    /// <summary>
    /// Recar2Example image FILE            recognizes the plates of a picture
    /// Recar2Example video FILE [SECONDS]  runs the video core on a video file, printing its events
    /// Recar2Example stencils FOLDER       saves a picture of each plate stencil
    /// Recar2Example windows [SECONDS]     shows the log window and a channel's video window
    /// </summary>
    internal static class Program
    {
        [STAThread]
        private static int Main(string[] args)
        {
            if (args.Length < 1)
            {
                Console.WriteLine("Recar2Example image FILE | video FILE [SECONDS] | stencils FOLDER | windows [SECONDS]");
                return 2;
            }
            try
            {
                switch (args[0])
                {
                    case "image":
                        using (var core = new ImageCore())
                        {
                            core.Initialize();
                            var plates = core.ProcessImage(args[1]);
                            Console.WriteLine($"{plates.Count} plate(s) in {args[1]}");
                            foreach (var plate in plates)
                                Console.WriteLine($"{plate.Text} {plate.NumberType} {plate.Reliability:0.00}");
                        }
                        return 0;
                    case "video":
                        using (var core = new VideoCore(new VideoCoreInitializationParameters { VideoProcessChannelCount = 1, VideoOnlyViewChannelCount = 0 }))
                        {
                            core.Initialize();
                            core.Channels[0].VideoSource = core.VideoManager.CreateVideoSource("File", args[1]);
                            core.MotionDetected += (s, e) => Console.WriteLine($"{DateTime.Now:HH:mm:ss.fff} motion {(e.HaveMotion ? "started" : "ended")} on {e.VideoChannel.ChannelName}");
                            core.NumberRecognized += (s, e) => Console.WriteLine($"{DateTime.Now:HH:mm:ss.fff} plate '{e.Number.Text}' on {e.Channel.ChannelName}");
                            core.Start();
                            Thread.Sleep(TimeSpan.FromSeconds(args.Length > 2 ? double.Parse(args[2]) : 10));
                            core.Stop();
                        }
                        return 0;
                    case "stencils":
                        new StencilsImagesCreater().SaveImages(args[1]);
                        Console.WriteLine(string.Join(Environment.NewLine, System.IO.Directory.GetFiles(args[1], "*", System.IO.SearchOption.AllDirectories)));
                        return 0;
                    case "windows":
                        using (var core = new VideoCore(new VideoCoreInitializationParameters { VideoProcessChannelCount = 1, VideoOnlyViewChannelCount = 0 }))
                        {
                            core.Initialize();
                            var log = core.CreateLogForm();
                            var video = core.CreateMultiVideoForm(0);
                            log.Show();
                            video.Show();
                            video.Location = new System.Drawing.Point(log.Right + 10, log.Top);
                            var timer = new System.Windows.Forms.Timer { Interval = (int)(1000 * (args.Length > 1 ? double.Parse(args[1]) : 5)) };
                            timer.Tick += (s, e) => Application.Exit();
                            timer.Start();
                            try
                            {
                                core.Start();
                            }
                            catch (UnauthorizedAccessException e)
                            {
                                Console.WriteLine(e.Message);
                            }
                            Application.Run();
                        }
                        return 0;
                }
            }
            catch (UnauthorizedAccessException e)
            {
                Console.WriteLine(e.Message);
                return 1;
            }
            Console.WriteLine($"Unknown command '{args[0]}'.");
            return 2;
        }
    }
}
