// Stands in for the video-analytics server: runs VideoAnalyticsServerStandIn until "stop" or the console ends.
//   VideoAnalyticsServer.exe <port> <login> <password>
// "motion" raises a motion event on every camera a server subscribed to.
using System;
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
                }
            }
        }
    }
}
