using System;
using System.Globalization;

namespace Gardalor.Config
{
    /// <summary>One quality level of the video the mobile server sends: its frame size, frame rate cap and frame types.</summary>
    [Serializable, GardalorSerializable]
    public class GatewayResolution
    {
        public ResolutionTypes Type { get; set; }

        public bool IsEnabled { get; set; } = true;

        public int Width { get; set; } = 640;

        public int Height { get; set; } = 480;

        /// <summary>The largest frame rate sent; 0 for no cap.</summary>
        public int FpsLimit { get; set; }

        /// <summary>False sends key frames only.</summary>
        public bool UsePFrames { get; set; } = true;

        /// <summary>"Width x Height".</summary>
        public override string ToString()
        {
            return Width.ToString(CultureInfo.InvariantCulture) + " x " + Height.ToString(CultureInfo.InvariantCulture);
        }

        /// <summary>Reads "Width x Height" (as ToString writes it).</summary>
        public static bool TryParse(string text, out GatewayResolution resolution)
        {
            resolution = null;
            var sizes = (text ?? string.Empty).Split('x');
            int width, height;
            if (sizes.Length != 2
                || !int.TryParse(sizes[0].Trim(), NumberStyles.Integer, CultureInfo.InvariantCulture, out width)
                || !int.TryParse(sizes[1].Trim(), NumberStyles.Integer, CultureInfo.InvariantCulture, out height))
            {
                return false;
            }
            resolution = new GatewayResolution { Width = width, Height = height };
            return true;
        }
    }
}
