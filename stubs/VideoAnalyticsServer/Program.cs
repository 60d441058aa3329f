// Stands in for the video-analytics server: runs VideoAnalyticsServerStandIn until "stop" or the console ends.
//   VideoAnalyticsServer.exe <port> <login> <password>
// "motion" raises a motion event on every camera a server subscribed to; "face <person id>" raises a face
// event of that person (found in the middle of the frame).
using System;
using System.Windows;
using FaceRecognition.Common;
using FaceRecognition.Events;
using Gardalor.RealTimeFrameProviding;

namespace Stubs.VideoAnalyticsServer
{
    public static class Program
    {
        public static void Main(string[] args)
        {
            using (var server = new VideoAnalyticsServerStandIn(int.Parse(args[0]), args[1], args[2]))
            {
                Console.WriteLine("Video-analytics server stand-in on ws://127.0.0.1:" + server.Port + "/ws; \"motion\" raises a motion event, \"stop\" stops");
                string line;
                while ((line = Console.ReadLine()) != null && line.Trim() != "stop")
                {
                    if (line.Trim() == "motion")
                    {
                        Console.WriteLine("Motion raised on " + server.RaiseEvent(new MotionDetectedEvent { EndMotionTimeUtc = DateTime.UtcNow }) + " subscribed camera(s)");
                    }
                    else if (line.StartsWith("face "))
                    {
                        var face = new FaceDetectedNotifyEvent(DateTime.UtcNow, Guid.Parse(line.Substring(5).Trim()), null, true, null, null, null, null, null,
                            new Rect(0.3, 0.2, 0.4, 0.5), null, 0.9, 0, FaceGender.Unknown, null, FaceEmotion.Unknown, 0, Guid.Empty, false, false);
                        Console.WriteLine("Face raised on " + server.RaiseEvent(face) + " subscribed camera(s)");
                    }
                }
            }
        }
    }
}
