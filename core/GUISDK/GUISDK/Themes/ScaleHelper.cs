using System;

namespace GUISDK.Themes
{
    /// <summary>
    /// Text sizes over video that follow the size of the video.
    /// </summary>
    public class ScaleHelper
    {
        /// <summary>
        /// Below this width a video shows no captions.
        /// </summary>
        private const double MinCaptionWidth = 200;

        /// <summary>
        /// Small text: a fortieth of the width, from 9 to 14.
        /// </summary>
        public double FontSizeSmall(double width)
        {
            return Math.Max(9, Math.Min(14, width / 40));
        }

        public bool CheckVideoVis(double width)
        {
            return width >= MinCaptionWidth;
        }
    }
}
