using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using Gardalor;
using Gardalor.Archiving;
using Gardalor.Config;
using Newtonsoft.Json;

/// <summary>Test data: a server's settings with one archive drive, JPEG frames made by ffmpeg, and ffprobe's count of an MP4's frames and its duration.</summary>
internal static class ArchiveDrives
{
    /// <summary>Writes ServerSettings.json into the data folder with the drive "ArchiveDrive" of the folder (no id yet).</summary>
    public static void AddDriveToServerSettings(string dataFolder)
    {
        string folder = Path.Combine(dataFolder, "ArchiveDrive");
        Directory.CreateDirectory(folder);
        DriveInfo drive = new ArchiveDrivesService().GetDriveInfo(folder);
        var settings = new ServerSettings();
        settings.archiveDrivesList.Add(new ArchiveDriveSettings
        {
            DriveName = drive.Name,
            Path = folder.Substring(drive.RootDirectory.FullName.Length).TrimStart('/', '\\'),
            EnableArchiveOnDrive = true,
        });
        File.WriteAllText(Path.Combine(dataFolder, "ServerSettings.json"), JsonConvert.SerializeObject(settings));
    }

    public static List<byte[]> MakeJpegFrames(int count)
    {
        byte[] stream = Run("ffmpeg", "-hide_banner -loglevel error -f lavfi -i testsrc=size=64x48:rate=1 -frames:v " + count + " -f image2pipe -c:v mjpeg pipe:1");
        var starts = new List<int>();
        for (int i = 0; i + 2 < stream.Length; i++)
        {
            if (stream[i] == 0xFF && stream[i + 1] == 0xD8 && stream[i + 2] == 0xFF)
            {
                starts.Add(i);
            }
        }
        starts.Add(stream.Length);
        return starts.Take(count).Select((start, i) => stream.Skip(start).Take(starts[i + 1] - start).ToArray()).ToList();
    }

    public static int CountVideoFrames(byte[] mp4)
    {
        return int.Parse(Probe(mp4, "-count_frames -select_streams v:0 -show_entries stream=nb_read_frames"));
    }

    /// <summary>The MP4's duration in seconds, as ffprobe reads it.</summary>
    public static double VideoDuration(byte[] mp4)
    {
        return double.Parse(Probe(mp4, "-show_entries format=duration"), System.Globalization.CultureInfo.InvariantCulture);
    }

    private static string Probe(byte[] mp4, string entries)
    {
        string file = Path.GetTempFileName();
        File.WriteAllBytes(file, mp4);
        try
        {
            return System.Text.Encoding.ASCII.GetString(Run("ffprobe", "-v error " + entries + " -of csv=p=0 \"" + file + "\"")).Trim();
        }
        finally
        {
            File.Delete(file);
        }
    }

    private static byte[] Run(string program, string arguments)
    {
        var startInfo = new ProcessStartInfo(program, arguments) { UseShellExecute = false, RedirectStandardOutput = true, CreateNoWindow = true };
        using (Process process = Process.Start(startInfo))
        using (var output = new MemoryStream())
        {
            process.StandardOutput.BaseStream.CopyTo(output);
            process.WaitForExit();
            return output.ToArray();
        }
    }
}
