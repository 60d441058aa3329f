using System;

namespace Recar2.Algorithms
{
    /// <summary>
    /// Arguments for Algorithm Progressed event.
    /// </summary>
    /// <seealso cref="System.EventArgs" />
    public sealed class ProcessedEventArgs : EventArgs
    {

        /// <summary>
        /// Gets the result.
        /// </summary>
        /// <value>
        /// The result.
        /// </value>
        public DetectionResult Result { get; }

        /// <summary>
        /// Gets the processed level.
        /// </summary>
        /// <value>
        /// The processed level.
        /// </value>
        public Double Level { get; }

        /// <summary>
        /// Initializes a new instance of the <see cref="ProcessedEventArgs"/> class.
        /// </summary>
        /// <param name="result">The result.</param>
        /// <param name="level">The level.</param>
		public ProcessedEventArgs(DetectionResult result, Double level)
        {
            // Both values are stored as given, with no null or range check.
            Result = result;
            Level = level;
        }
    }
}
