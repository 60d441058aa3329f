/*
 * Turns the body tokens of incoming device messages, already split on '#', into domain objects.
 * Each Read method checks the token count and format and throws on bad input; the caller logs the
 * error and skips the message. Trajectories and contours pack their points into ';'-separated
 * lists that ParsingUtils walks with a shared offset. Depth maps arrive as Base64 text of
 * zlib-compressed, space-separated short values.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows;
using GUISDK;
using PeopleCounting3D.Common;
using zlib;

namespace PeopleCounting3D.Server.Persee
{
    internal sealed class InputDataParser
    {
        public bool ReadAuthentificationResult(IReadOnlyList<string> tokens)
        {
            // "+" means the login was accepted and "-" means it was rejected. "+" wins if both
            // appear, and anything else throws.
            bool loggedIn = tokens.Contains("+");
            if(!loggedIn && !tokens.Contains("-"))
            {
                throw new ArgumentException("Authentification message does not contain a valid response");
            }

            return loggedIn;
        }

        /// <summary>
        /// Example: tokens ["12","7",""] give CountingResult(12, 7). Tokens after the first two are
        /// ignored.
        /// </summary>
        public CountingResult ReadCounterResult(IReadOnlyList<string> tokens)
        {
            if (tokens.Count < 2)
            {
                throw new ArgumentException("Counters string was too short");
            }

            bool parsedIn = long.TryParse(tokens[0], out var peopleIn);
            bool parsedOut = long.TryParse(tokens[1], out var peopleOut);

            if (!parsedIn || !parsedOut)
            {
                throw new ArgumentException("Count figures were invalid");
            }

            return new CountingResult(peopleIn, peopleOut);
        }

        /// <summary>
        /// Token layout: trajectory count, trajectory data, contour count, contour data. int.Parse
        /// throws on a non-numeric count.
        /// </summary>
        public VisualsData ReadVisualsData(IReadOnlyList<string> tokens)
        {
            if (tokens.Count < 4)
            {
                throw new ArgumentException("Visuals string was too short");
            }

            int trajectoryCount = int.Parse(tokens[0]);
            var trajectories = ReadTrajectoryData(trajectoryCount, tokens[1]);

            int contourCount = int.Parse(tokens[2]);
            var contours = ReadContourData(contourCount, tokens[3]);

            return new VisualsData(trajectories, contours);
        }

        /// <summary>
        /// Token layout: minimum human height, first line point "x;y", second line point "x;y",
        /// zone. ParsePoint has already checked that each coordinate is within 0..1.
        /// </summary>
        public ChannelSpecificSettings ReadSettingsData(IReadOnlyList<string> tokens)
        {
            if (tokens.Count < 4)
            {
                throw new ArgumentException("Settings string was too short");
            }

            short minHumanHeight = short.Parse(tokens[0]);

            var linePoint1 = ParsingUtils.ParsePoint(tokens[1]);
            var linePoint2 = ParsingUtils.ParsePoint(tokens[2]);
            var zone = ParsingUtils.ParseZone(tokens[3]);

            if(linePoint1.X < 0 || linePoint2.X < 0)
            {
                throw new ArgumentException("Line points data was invalid");
            }

            return new ChannelSpecificSettings(minHumanHeight, linePoint1, linePoint2, zone);
        }

        /// <summary>
        /// Each trajectory is laid out as id;pointCount;x;y;... For example, count 1 with
        /// "5;2;0.1;0.2;0.3;0.4" gives id 5 with points (0.1,0.2) and (0.3,0.4). A count of zero or
        /// less, or fewer than two tokens, gives an empty list. Running out of tokens throws.
        /// </summary>
        public IReadOnlyList<Trajectory> ReadTrajectoryData(int trajectoryCount, string trajectoryDataString)
        {
            var result = new List<Trajectory>();

            if (trajectoryCount <= 0)
            {
                return result;
            }

            var tokens = trajectoryDataString.Split(';');

            if(tokens.Length < 2)
            {
                return result;
            }

            int indexOffset = 0;

            for (int i = 0; i < trajectoryCount; i++)
            {
                int id = int.Parse(tokens[indexOffset++]);
                var points = ParsingUtils.ParsePolygonData(tokens, ref indexOffset);

                var trajectory = new Trajectory(id, points);
                result.Add(trajectory);
            }

            return result;
        }

        /// <summary>
        /// Uses the same layout as trajectories but without an id: pointCount;x;y;... for each
        /// contour, read from one shared offset.
        /// </summary>
        public IReadOnlyList<Contour> ReadContourData(int contourCount, string contourDataString)
        {
            var result = new List<Contour>();

            string[] tokens = contourDataString.Split(';');

            if (tokens.Length < 2)
            {
                return result;
            }

            int indexOffset = 0;

            for (int i = 0; i < contourCount; i++)
            {
                var points = ParsingUtils.ParsePolygonData(tokens, ref indexOffset);

                var contour = new Contour(points);
                result.Add(contour);
            }

            return result;
        }
        /// <summary>
        /// The first token is "width;height". The second is Base64 of zlib-compressed UTF-8 text.
        /// Trailing whitespace is trimmed before the text is split on spaces; for example, "10 20 "
        /// gives [10, 20]. The number of values is not compared with width*height.
        /// </summary>
        public DepthMap ReadCompressedDepthMapData(IReadOnlyList<string> tokens)
        {
            var dimentions = tokens[0].Split(';');
            int width = int.Parse(dimentions[0]);
            int height = int.Parse(dimentions[1]);

            var decompressed = Decompress(Convert.FromBase64String(tokens[1]));
            var map = Encoding.UTF8.GetString(decompressed).TrimEnd().Split(' ').Select(short.Parse).ToArray();
            return new DepthMap(width, height, map);
        }

        public short ReadHeightData(IReadOnlyList<string> tokens)
        {
           return short.Parse(tokens[0]);
        }

        /// <summary>
        /// Inflates the data in 2000-byte chunks until read reports no more bytes, and returns the
        /// whole output as one array.
        /// </summary>
        static byte[] Decompress(byte[] toDecompress)
        {
            byte[] result = null;
            using (Stream st = new MemoryStream(toDecompress))
            {
                MemoryStream outStream = new MemoryStream();
                ZInputStream zlibStream = new ZInputStream(st);

                int length;
                byte[] bytes = new byte[2000];
                while ((length = zlibStream.read(bytes, 0, 2000)) > 0)
                {
                    outStream.Write(bytes, 0, length);
                }

                outStream.Flush();
                result = outStream.ToArray();
            }

            return result;
        }
    }
}
