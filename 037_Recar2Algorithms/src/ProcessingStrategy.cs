using Recar2.Algorithms.Primitives;

namespace Recar2.Algorithms
{
    /// <summary>
    /// Defines operations the algorithm will use.
    /// </summary>
    public sealed class ProcessingStrategy
    {
        /// <summary>
        /// Gets or sets localization strategy.
        /// </summary>
        public LocalizationStrategy Localization { get; set; } = LocalizationStrategy.Lite;

        /// <summary>
        /// Gets or sets image resizing strategy.
        /// </summary>
        public ImageResizingStrategy ImageResizing { get; set; }


        public override string ToString()
        {
            // ImageResizing is null unless it is set, and then prints as empty text.
            return $"Localization: {Localization}, ImageResizing: {ImageResizing}";
        }

        /// <summary>
        /// Base strategy.
        /// </summary>
        public static readonly ProcessingStrategy Base = new ProcessingStrategy { Localization = LocalizationStrategy.Base };

        /// <summary>
        /// PreLocalization strategy.
        /// </summary>
        public static readonly ProcessingStrategy PreLocalization = new ProcessingStrategy { Localization = LocalizationStrategy.PreLocalization };

        /// <summary>
        /// Lite strategy.
        /// </summary>
        public static readonly ProcessingStrategy Lite = new ProcessingStrategy { Localization = LocalizationStrategy.Lite };
    }
}
