using System;

namespace AbandonedObject.Client
{
    /// <summary>Sizes of an overlay's lines and labels for the panel it draws on.</summary>
    internal class ObjectDrawerHelper
    {
        /// <summary>Below this width the panel is too small for labels.</summary>
        private const double MinLabelledPanelWidth = 300;

        /// <summary>A fiftieth of the panel's width, from 8 to 20 pixels; labels use it as their font size.</summary>
        public double GetLineWidth(double panelWidth)
        {
            return Math.Max(8, Math.Min(20, panelWidth / 50));
        }

        public bool CheckPanelWidth(double panelWidth)
        {
            return panelWidth >= MinLabelledPanelWidth;
        }
    }
}
