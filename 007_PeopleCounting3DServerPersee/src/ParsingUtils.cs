/*
 * Static helpers the parser uses for points and polygons. Points are relative coordinates within
 * 0..1, and either '.' or ',' is accepted as the decimal separator.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows;
using GUISDK;

namespace PeopleCounting3D.Server.Persee
{
    internal static class ParsingUtils
    {
        public static string GetMessageBody(string fullMessage)
        {
            // Returns the text after the second '#': "x#y#3;4" gives "3;4". With fewer than two
            // '#', the separator works out to 0, so the whole string is returned.
            int separator = fullMessage.IndexOf('#', fullMessage.IndexOf('#') + 1) + 1;
            return fullMessage.Substring(separator);
        }

        public static Point ParsePoint(string pointString)
        {
            // Example: "0,25;0,75" becomes "0.25;0.75", which gives (0.25, 0.75). Commas are
            // replaced before the split on ';', so a comma can never separate the pair. Values
            // outside 0..1 throw.
            var tokens = pointString.Replace(',', '.').Split(';');
            if (tokens.Length != 2)
            {
                throw new ArgumentException("Relative point data was too short");
            }
            var x = float.Parse(tokens[0], NumberStyles.Any, CultureInfo.InvariantCulture);
            var y = float.Parse(tokens[1], NumberStyles.Any, CultureInfo.InvariantCulture);

            bool xIsOutOfRange = (x < 0f || x > 1f);
            bool yIsOutOfRange = (y < 0f || y > 1f);

            if (xIsOutOfRange || yIsOutOfRange)
            {
                throw new ArgumentException("Relative point data was out of range");
            }

            return new Point(x, y);
        }

        public static Point[] ParsePolygonData(string[] tokens, ref int indexOffset)
        {
            List<Point> points = new List<Point>();

            // Reads a count, then that many x,y pairs, advancing the shared offset by 1+2*count.
            // For example, ["2","0.1","0.2","0.3","0.4"] read from offset 0 leaves the offset at
            // 5.
            int size = int.Parse(tokens[indexOffset++]);
            for (int j = 0; j < size; j++)
            {
                var point = ParsePoint(tokens[indexOffset] + ";" + tokens[indexOffset + 1]);
                indexOffset += 2;
                if (point.X > -1 && point.Y > -1)
                {
                    points.Add(point);
                }
            }

            return points.ToArray();
        }

        public static ZoneBase ParseZone(string zoneString)
        {
            return null;
        }
    }
}
