using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using Gardalor;
using Gardalor.Decoders.Decoders.Video.Common;

/// <summary>
/// Media made for the tests by Debian's ffmpeg: a picture whose left half is red and right half blue,
/// as H.264 and MPEG-4 frames and as JPEG at each sampling, and a 1 kHz tone as MP3.
/// </summary>
internal static class Media
{
    public const int Width = 64;
    public const int Height = 48;
    private const string Picture = "color=c=red:s=64x48:r=5,drawbox=x=32:y=0:w=32:h=48:color=blue:t=fill";

    public static List<byte[]> H264Frames() => Split(Make("h264", "-f lavfi -i " + Picture + " -frames:v 5 -c:v libx264 -bf 0 -g 5 -x264-params aud=1 -pix_fmt yuv420p -f h264"), new byte[] { 0, 0, 0, 1, 9 });

    public static List<byte[]> Mpeg4Frames() => Split(Make("m4v", "-f lavfi -i " + Picture + " -frames:v 5 -c:v mpeg4 -q:v 2 -bf 0 -g 5 -f m4v"), new byte[] { 0, 0, 1, 0xB6 });

    public static byte[] Jpeg(string pixelFormat) => Make(pixelFormat + ".jpg", "-f lavfi -i " + Picture + " -frames:v 1 -c:v mjpeg -q:v 2 -pix_fmt " + pixelFormat + " -f mjpeg");

    /// <summary>Half a second of a 1 kHz sine, mono at 44.1 kHz, as bare MP3 frames (no tags).</summary>
    public static byte[] Mp3() => Make("mp3", "-f lavfi -i sine=frequency=1000:sample_rate=44100:duration=0.5 -c:a libmp3lame -b:a 128k -write_xing 0 -id3v2_version 0 -f mp3");

    public static EncodedFrame Frame(byte[] data) => new EncodedFrame(new ReferencedBytes(data, data.Length, null));

    /// <summary>The pixel at x, y of BGR rows of the stride.</summary>
    public static int[] Bgr(byte[] pixels, int stride, int x, int y, int bytesPerPixel = 3)
    {
        int i = y * stride + x * bytesPerPixel;
        return new int[] { pixels[i], pixels[i + 1], pixels[i + 2] };
    }

    public static bool IsRed(int[] bgr) => bgr[2] > 200 && bgr[1] < 50 && bgr[0] < 50;

    public static bool IsBlue(int[] bgr) => bgr[0] > 200 && bgr[1] < 50 && bgr[2] < 50;

    private static byte[] Make(string name, string arguments)
    {
        string file = Path.Combine(Path.GetTempPath(), "gardalor-media-" + Guid.NewGuid().ToString("N") + "." + name);
        var startInfo = new ProcessStartInfo("ffmpeg", "-hide_banner -loglevel error -y " + arguments + " \"" + file + "\"")
        {
            UseShellExecute = false,
            RedirectStandardError = true,
        };
        using (Process process = Process.Start(startInfo))
        {
            string errors = process.StandardError.ReadToEnd();
            process.WaitForExit();
            if (process.ExitCode != 0)
            {
                throw new InvalidOperationException("ffmpeg: " + errors);
            }
        }
        byte[] data = File.ReadAllBytes(file);
        File.Delete(file);
        return data;
    }

    /// <summary>The stream cut before each start code; what comes before the second one stays with the first frame.</summary>
    private static List<byte[]> Split(byte[] stream, byte[] startCode)
    {
        var starts = new List<int>();
        for (int i = 0; i + startCode.Length <= stream.Length; i++)
        {
            if (stream.Skip(i).Take(startCode.Length).SequenceEqual(startCode))
            {
                starts.Add(i);
            }
        }
        starts[0] = 0;
        starts.Add(stream.Length);
        return starts.Zip(starts.Skip(1), (from, to) => stream.Skip(from).Take(to - from).ToArray()).ToList();
    }
}
