// Stand-in for the framework's file video source, whose decoders are native codecs: Debian's
// ffmpeg decodes the file into grey frames (raw, piped), handed on at the file's frame rate.
using System;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Threading;
using Dalledor.Imaging;
using Dalledor.Video;

namespace Dalledor.Video.File
{
    public sealed class FileVideoSourceProvider : IVideoSourceProvider
    {
        public string Name => "File";

        public string Description => "Video file (decoded by ffmpeg)";

        public IVideoSource CreateVideoSource(string address) => new FileVideoSource(address);
    }

    /// <summary>Frames of a video file, scaled to 640 pixels wide, at their own rate; the file plays once.</summary>
    public sealed class FileVideoSource : IVideoSource
    {
        private const int Width = 640;
        private Process _process;
        private Thread _thread;
        private int _height;
        private double _fps;

        public FileVideoSource(string address)
        {
            Address = address;
        }

        public string Address { get; }

        public VideoSourceState State { get; private set; } = VideoSourceState.Ready;

        public event EventHandler<VideoFrameEventArgs> FrameReceived;

        /// <summary>Reads the file's size and frame rate.</summary>
        public void Open()
        {
            var probe = Run("ffprobe", $"-v error -select_streams v:0 -show_entries stream=width,height,r_frame_rate -of csv=p=0 \"{Address}\"");
            var output = probe.StandardOutput.ReadToEnd().Trim().Split(',');
            probe.WaitForExit();
            if (output.Length < 3)
                throw new IOException($"Not a video file: {Address}");
            var width = int.Parse(output[0], CultureInfo.InvariantCulture);
            var height = int.Parse(output[1], CultureInfo.InvariantCulture);
            var rate = output[2].Split('/');
            _fps = double.Parse(rate[0], CultureInfo.InvariantCulture) / (rate.Length > 1 ? double.Parse(rate[1], CultureInfo.InvariantCulture) : 1);
            _height = height * Width / width / 2 * 2;
        }

        public void Start()
        {
            if (State == VideoSourceState.Running)
                return;
            if (_height == 0)
                Open();
            _process = Run("ffmpeg", $"-v error -i \"{Address}\" -vf scale={Width}:{_height} -f rawvideo -pix_fmt gray -");
            State = VideoSourceState.Running;
            _thread = new Thread(Read) { IsBackground = true, Name = "FileVideoSource" };
            _thread.Start(_process);
        }

        private void Read(object state)
        {
            var process = (Process)state;
            var stream = process.StandardOutput.BaseStream;
            var watch = Stopwatch.StartNew();
            for (var frame = 0; State == VideoSourceState.Running; frame++)
            {
                var data = new byte[Width * _height];
                var read = 0;
                while (read < data.Length)
                {
                    var n = stream.Read(data, read, data.Length - read);
                    if (n <= 0)
                        return;
                    read += n;
                }
                var due = TimeSpan.FromSeconds(frame / _fps) - watch.Elapsed;
                if (due > TimeSpan.Zero)
                    Thread.Sleep(due);
                FrameReceived?.Invoke(this, new VideoFrameEventArgs(DateTime.Now, new Matrix(Width, _height, data)));
            }
        }

        public void Stop()
        {
            if (State != VideoSourceState.Running)
                return;
            State = VideoSourceState.Ready;
            try
            {
                if (!_process.HasExited)
                    _process.Kill();
            }
            catch (InvalidOperationException)
            {
            }
            _thread?.Join(2000);
            _process.Dispose();
        }

        public void Dispose()
        {
            Stop();
            State = VideoSourceState.Disposed;
        }

        private static Process Run(string file, string arguments) =>
            Process.Start(new ProcessStartInfo(file, arguments) { UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = false });
    }
}
