// Stands in for the MP4 exporter of Gardalor.Gui.Exporting, which decodes archive frames and encodes
// and muxes them into an MP4 (or, for the archive player, AVI) file with native codecs that can't be had here. The stand-in reads the
// frames of the requested interval through the archive editor, decodes them with the program's decoders
// (DecodedPictures: JPEG always, H.264 when a codec wrapper module registered its decoder factory) and
// hands the encoding to Debian's ffmpeg: the pictures are encoded to H.264 (MPEG-4 part 2 when ffmpeg has
// no H.264 encoder), H.264 frames without a decoder are muxed as they are, at the frame rate asked for or,
// with timestamps (or no rate), at the mean rate of the recorded frames' times, so the file lasts as long as
// the recording.
// No frames give no stream.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Gardalor.RealTimeFrameProviding;

namespace Gardalor.Gui.Exporting
{
    public partial class ArchiveExporter : IDisposable
    {
        private readonly ArchiveEditor _editor;

        public ArchiveExporter(FrameDecodingService frameDecodingService, ArchiveEditor editor, ITimeZoneSettingsProvider timeZoneSettingsProvider)
        {
            _editor = editor;
        }

        /// <summary>The container ffmpeg writes: "mp4" (the server's export) or "avi" (the archive player's).</summary>
        public string Format { get; set; } = "mp4";

        /// <summary>What the last export did.</summary>
        public string Result { get; private set; }

        public Stream Export(ArchiveRequest request, bool exportFromDevice, double fps, bool useTimestamps, bool needCloseSocket, bool sound)
        {
            List<RawFrameWrapper> frames = _editor.ReadFrames(request.ChannelId, request.Interval.TimeFrom, request.Interval.TimeTo, false);
            if (frames.Count == 0)
            {
                Result = "0 frames exported";
                return null;
            }
            if (fps <= 0 || useTimestamps)
            {
                double seconds = (frames.Last().TimeStamp - frames.First().TimeStamp).TotalSeconds;
                fps = seconds > 0 ? (frames.Count - 1) / seconds : 1;
            }
            bool jpeg = frames[0].Data.Length > 1 && frames[0].Data[0] == 0xFF && frames[0].Data[1] == 0xD8;
            DecodedPictures pictures = DecodedPictures.Decode(frames, jpeg);
            if (pictures != null && pictures.Pictures.Count == 0)
            {
                Result = "0 frames exported: none decoded";
                return null;
            }
            string output = Path.Combine(Path.GetTempPath(), "export-" + Guid.NewGuid().ToString("N") + "." + Format);
            string input = pictures != null ? string.Format("rawvideo -pix_fmt bgr24 -s {0}x{1}", pictures.Width, pictures.Height) : "h264";
            string arguments = string.Format(System.Globalization.CultureInfo.InvariantCulture,
                "-hide_banner -loglevel error -y -f {0} -framerate {1:0.###} -i pipe:0 {2} -f {4} \"{3}\"",
                input, fps, pictures != null ? "-c:v " + (HasEncoder("libx264") ? "libx264 -pix_fmt yuv420p" : "mpeg4") : "-c:v copy", output, Format);
            try
            {
                List<byte[]> data = pictures != null ? pictures.Pictures : frames.Select(frame => frame.Data).ToList();
                string errors = RunFfmpeg(arguments, data);
                if (!File.Exists(output) || new FileInfo(output).Length == 0)
                {
                    Result = "ffmpeg could not encode the frames: " + errors;
                    return null;
                }
                Result = data.Count + " frames exported";
                return new MemoryStream(File.ReadAllBytes(output));
            }
            finally
            {
                File.Delete(output);
            }
        }

        private static string RunFfmpeg(string arguments, List<byte[]> frames)
        {
            var startInfo = new ProcessStartInfo("ffmpeg", arguments)
            {
                UseShellExecute = false,
                RedirectStandardInput = true,
                RedirectStandardError = true,
                CreateNoWindow = true,
            };
            using (Process process = Process.Start(startInfo))
            {
                Task<string> errors = process.StandardError.ReadToEndAsync();
                Stream input = process.StandardInput.BaseStream;
                foreach (byte[] frame in frames)
                {
                    input.Write(frame, 0, frame.Length);
                }
                input.Close();
                process.WaitForExit();
                return errors.Result;
            }
        }

        private static bool HasEncoder(string name)
        {
            var startInfo = new ProcessStartInfo("ffmpeg", "-hide_banner -encoders") { UseShellExecute = false, RedirectStandardOutput = true, CreateNoWindow = true };
            using (Process process = Process.Start(startInfo))
            {
                string encoders = process.StandardOutput.ReadToEnd();
                process.WaitForExit();
                return encoders.Contains(" " + name + " ");
            }
        }

        public void Dispose()
        {
        }
    }
}
