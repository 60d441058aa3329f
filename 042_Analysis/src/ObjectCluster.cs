/// <summary>
/// A cluster of a clusterization (ClusterizeHandler): its label and the classifier that finds its
/// objects in an image.
/// </summary>
public class ObjectCluster
{
    /// <summary>The cluster's label.</summary>
    public int Label;

    public ObjectCluster(int label, IObjectClassifier classifier)
    {
        Label = label;
        Classifier = classifier;
    }

    public IObjectClassifier Classifier { get; }

    public double GetMinObjectHeight()
    {
        return Classifier.GetMinObjectHeight();
    }
}
