namespace Analysis.Bricks
{
    public class BackgroundParameters
    {
        public ThresholdConfig Thresholds { get; set; }

        /// <summary>
        /// Seconds the model takes to learn the scene, and its time constant afterwards.
        /// </summary>
        public float LearningTime { get; set; }

        /// <summary>
        /// The model learns from every LearningRate-th frame.
        /// </summary>
        public float LearningRate { get; set; }
    }
}
