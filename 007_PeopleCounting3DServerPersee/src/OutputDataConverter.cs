/*
 * Builds outgoing command strings in the same framing the device reader uses: '!', a type, then
 * '#'-terminated fields. Numbers are formatted with the invariant culture, so the decimal
 * separator is '.' whatever the machine's locale is.
 */
using System.Globalization;
using System.Linq;
using System.Windows;
using Gardalor;
using GUISDK;
using PeopleCounting3D.Common;

namespace PeopleCounting3D.Server.Persee
{
    internal sealed class OutputDataConverter
    {
        public string GetHandshakeMessageString(string password)
        {
            // The password is never sent as typed; only its MD5Helper hash goes into the
            // handshake.
            string passwordHash = MD5Helper.MD5HashWithCheckEmpty(password);
            return $"!a#{passwordHash}#";
        }

        public string GetEnableVisualsMessageString(bool enableVisuals)
        {
            string visualsEnableString = enableVisuals ? "+" : "-";
            return $"!ev#{visualsEnableString}#";
        }

        /// <summary>
        /// Example: height 120 with points (0.1,0.5) and (0.9,0.5) and no manual zone gives
        /// "!s#120#0.1000;0.5000#0.9000;0.5000#". With a manual zone, the last field is
        /// "width;height;" followed by the cells read row by row, each appended with no separator.
        /// </summary>
        public string GetSettingsMessageString(ChannelSpecificSettings settings)
        {
            string minHumanHeight = settings.MinHumanHeight.ToString(CultureInfo.InvariantCulture);
            string line1X = string.Format(CultureInfo.InvariantCulture, "{0:0.0000}", settings.LinePoint1.X);
            string line1Y = string.Format(CultureInfo.InvariantCulture, "{0:0.0000}", settings.LinePoint1.Y);
            string line2X = string.Format(CultureInfo.InvariantCulture, "{0:0.0000}", settings.LinePoint2.X);
            string line2Y = string.Format(CultureInfo.InvariantCulture, "{0:0.0000}", settings.LinePoint2.Y);

            string zoneString = "";
            if (settings.UsingManualZoneSetup)
            {
                int width = settings.Zone.MapWidth;
                int height = settings.Zone.MapHeight;
                string mapWidth = width.ToString(CultureInfo.InvariantCulture);
                string mapHeight = height.ToString(CultureInfo.InvariantCulture);
                int[] zoneMap = new int[width * height];
                for (int i = 0; i < height; i++)
                {
                    for (int j = 0; j < width; j++)
                    {
                        zoneMap[i * width + j] = settings.Zone.Map[i, j];
                    }
                }
                string zoneData = string.Join("", zoneMap.Select(x => x.ToString()));
                zoneString += $"{mapWidth};{mapHeight};{zoneData}";
            }

            return $"!s#{minHumanHeight}#{line1X};{line1Y}#{line2X};{line2Y}#{zoneString}";
        }
        public string GetSendDepthMapMessageString(bool enable)
        {
            string enableDepthMapString = enable ? "+" : "-";
            return $"!ed#{enableDepthMapString}#";
        }
        public string GetRequestHeightString()
        {
            // The height request has an empty body.
            return $"!h#";
        }
        public string GetRequestCompensationString()
        {
            return $"!c#";
        }
    }
}
