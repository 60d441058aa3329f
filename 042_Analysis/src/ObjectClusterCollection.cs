/*
 * Collection of learned clusters built on an inherited base: ProcessItem loads clusters under a
 * name, and FindObjects runs the inherited search over them within the given zones. The properties
 * read the first cluster and return 0 when none are loaded.
 */
using System.Collections.Generic;
using System.Drawing;
using Gardalor;
using Gardalor.Analysis;

public class ObjectClusterCollection : ObjectClusterCollectionBase
{
    public void ProcessItem(LearnedClustersItem item, string name)
    {
        SetClusters(item, name);
    }

    /// <summary>
    /// Determines whether classifier is initialized.
    /// </summary>
    /// <value> true if this instance is initialized, false if not. </value>
    public bool HasClusters
    {
        // A null list and an empty list both count as having no clusters.
        get { return _clusters != null && _clusters.Count > 0; }
    }

    public int FirstClusterLabel
    {
        get { return HasClusters ? _clusters[0].Label : 0; }
    }
    public double MinObjHeight
    {
        get { return HasClusters ? _clusters[0].GetMinObjectHeight() : 0; }
    }

    public List<ClassifiedObject> FindObjects(Gardalor.ImageData image, int width, int height, List<Rectangle> zones, int maxCount, StorageFactory factory)
    {
        Gardalor.ImageData dummy;
        // The objects image that the base search returns through its out parameter is discarded;
        // only the classified list reaches the caller.
        return SearchObjects(image, width, height, _clusters, zones, maxCount, factory, out dummy, false);
    }
};
