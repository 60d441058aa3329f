using System;
using System.Windows;
using GUISDK.GuiEngine;

namespace GUISDK.Controls
{
    /// <summary>
    /// The smallest and largest object an analyst takes, as fractions of the frame. When
    /// showRecommendedSize is set, the view also shows them in pixels of the recommended frame size the
    /// analyst works at; with minFitsToMinimalResolution the smallest object must be at least one pixel
    /// of that frame.
    /// </summary>
    [View(typeof(MinMaxSizeEditorView))]
    public class MinMaxSizeEditorVm : ViewModelWithOkCancelOptions
    {
        public MinMaxSizeEditorVm(Guid channelId, Rect relativeRectMin, Rect relativeRectMax, bool showRecommendedSize = false,
            int recommendedWidth = 0, int recommendedHeight = 0, bool minFitsToMinimalResolution = false)
            : base(Localization.Strings.GUISDK.MinMaxSizeEditor.Title, Localization.Strings.GUISDK.MinMaxSizeEditor.MinLargerThanMax)
        {
            ChannelId = channelId;
            ShowRecommendedSize = showRecommendedSize;
            RecommendedWidth = recommendedWidth;
            RecommendedHeight = recommendedHeight;
            MinFitsToMinimalResolution = minFitsToMinimalResolution;
            RelativeRectMin = relativeRectMin;
            RelativeRectMax = relativeRectMax;
        }

        public Guid ChannelId { get; }

        public bool ShowRecommendedSize { get; }

        public int RecommendedWidth { get; }

        public int RecommendedHeight { get; }

        public bool MinFitsToMinimalResolution { get; }

        public Rect RelativeRectMin { get; private set; }

        public Rect RelativeRectMax { get; private set; }

        public double MinWidth
        {
            get { return RelativeRectMin.Width; }
            set { RelativeRectMin = new Rect(RelativeRectMin.X, RelativeRectMin.Y, Clamp(value), RelativeRectMin.Height); }
        }

        public double MinHeight
        {
            get { return RelativeRectMin.Height; }
            set { RelativeRectMin = new Rect(RelativeRectMin.X, RelativeRectMin.Y, RelativeRectMin.Width, Clamp(value)); }
        }

        public double MaxWidth
        {
            get { return RelativeRectMax.Width; }
            set { RelativeRectMax = new Rect(RelativeRectMax.X, RelativeRectMax.Y, Clamp(value), RelativeRectMax.Height); }
        }

        public double MaxHeight
        {
            get { return RelativeRectMax.Height; }
            set { RelativeRectMax = new Rect(RelativeRectMax.X, RelativeRectMax.Y, RelativeRectMax.Width, Clamp(value)); }
        }

        /// <summary>
        /// OK needs the smallest object to fit in the largest one (and, when asked, to be a pixel at least).
        /// </summary>
        protected override bool CanProcessOk(object parameter)
        {
            bool fits = MinWidth <= MaxWidth && MinHeight <= MaxHeight;
            if (MinFitsToMinimalResolution && RecommendedWidth > 0 && RecommendedHeight > 0)
                fits &= MinWidth * RecommendedWidth >= 1 && MinHeight * RecommendedHeight >= 1;
            return fits;
        }

        private static double Clamp(double value)
        {
            return Math.Min(Math.Max(value, 0), 1);
        }
    }
}
