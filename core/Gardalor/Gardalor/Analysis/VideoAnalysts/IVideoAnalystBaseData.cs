namespace Gardalor.Analysis.VideoAnalysts
{
    /// <summary>
    /// What a base analyst found in one frame, handed to the analysts that depend on it.
    /// </summary>
    public interface IVideoAnalystBaseData
    {
        AnalystStatusCodes BaseAnalystStatus { get; }

        /// <summary>
        /// Frames per second the base analyst processes; -1 or lower when unknown.
        /// </summary>
        double Fps { get; }
    }
}
