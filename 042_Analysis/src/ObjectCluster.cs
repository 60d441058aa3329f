/// <summary>
/// A cluster of a clusterization (ClusterizeHandler): its label and the classifier that finds its
/// objects in an image.
/// </summary>
public class ObjectCluster
{
    /// <summary>The cluster's label.</summary>
    public int _z6scIbOT0DXC18CyA1Zh5qffP62;

    public ObjectCluster(int label, IObjectClassifier classifier)
    {
        _z6scIbOT0DXC18CyA1Zh5qffP62 = label;
        Classifier = classifier;
    }

    public IObjectClassifier Classifier { get; }

    public double GetMinObjectHeight()
    {
        return Classifier.GetMinObjectHeight();
    }
}
