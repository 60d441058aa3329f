using System.Collections.Generic;

/// <summary>
/// An item of learned clusters, handed to an object extractor (IObjectExtractor.Process) or a cluster
/// collection (ObjectClusterCollection.ProcessItem).
/// </summary>
public class LearnedClustersItem
{
    public LearnedClustersItem(List<ObjectCluster> clusters)
    {
        Clusters = clusters;
    }

    public List<ObjectCluster> Clusters { get; }
}
