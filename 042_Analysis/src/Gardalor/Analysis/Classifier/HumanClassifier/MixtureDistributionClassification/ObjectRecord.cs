namespace Gardalor.Analysis.Classifier.HumanClassifier.MixtureDistributionClassification
{
    /// <summary>
    /// Храним все данные сразу, во избежание возможных провалов по времени
    /// </summary>
    public enum DistributedValue
    {
        /// <summary>
        /// Values start at 0 and run in order, so they can index arrays sized by COUNT.
        /// </summary>
        Height = 0,
        Width,
        MiddleX,
        MaxY,

        /// <summary>
        /// Количество распределенных параметров
        /// </summary>
        COUNT,
    }

    /// <summary>
    /// COUNT equals the number of members before it, 5, and can size per-value arrays.
    /// </summary>
    public enum DistributedColorValue
    {
        X = 0,
        Y,
        R,
        G,
        B,

        /// <summary>
        /// Количество распределенных параметров
        /// </summary>
        COUNT,
    }
}

public struct ObjectRecord
{

    /// <summary>
    /// The cluster index.
    /// </summary>
    public int ClusterIndex;

    /// <summary>
    /// Height is stored apart from Attributes.
    /// </summary>
    public int Height;
    /// <summary>
    /// The cluster.
    /// </summary>
    public ObjectAttributes Attributes;
}
