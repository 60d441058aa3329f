using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using Gardalor;

/// <summary>
/// The learned clusters of an object classification and the search of their objects in an image.
/// </summary>
public abstract class ObjectClusterCollectionBase
{
    /// <summary>The clusters, in label order; null until an item was processed.</summary>
    protected List<ObjectCluster> _clusters;

    /// <summary>Takes the item's clusters, in label order, in place of those held.</summary>
    protected void SetClusters(LearnedClustersItem item, string name)
    {
        _clusters = item.Clusters.OrderBy(cluster => cluster.Label).ToList();
    }

    /// <summary>
    /// Copies the zones of the image (the whole image when there is none) into a buffer of the
    /// factory's storage and lets each cluster's classifier find its objects there, cluster by
    /// cluster; keeps the objects that touch a zone, at most maxCount. objectsImage is a copy of the
    /// searched image when keepImage is set, else null.
    /// </summary>
    protected List<ClassifiedObject> SearchObjects(ImageData image, int width, int height,
        List<ObjectCluster> clusters, List<Rectangle> zones, int maxCount, StorageFactory factory,
        out ImageData objectsImage, bool keepImage)
    {
        objectsImage = keepImage && image != null ? new ImageData(image) : null;
        var found = new List<ClassifiedObject>();
        if (image == null || clusters == null || maxCount <= 0)
        {
            return found;
        }
        List<Rectangle> regions = zones == null || zones.Count == 0 ? new List<Rectangle> { new Rectangle(0, 0, width, height) } : zones;
        IStorageProvider storage = factory.CreateStorage(width, height);
        IImageBuffer buffer = storage.GetImageBuffer();
        IObjectCollection objects = storage.GetObjectList();
        foreach (Rectangle region in regions)
        {
            buffer.CopyRegion(image.Data, width, height, image.Stride, objects, region);
        }
        foreach (ObjectCluster cluster in clusters)
        {
            cluster.Classifier.Prepare(buffer);
            foreach (ClassifiedObject candidate in cluster.Classifier.ClassifyObjects(buffer, width, height))
            {
                if (!regions.Any(region => region.IntersectsWith(candidate.Bounds)))
                {
                    continue;
                }
                found.Add(candidate);
                if (found.Count >= maxCount)
                {
                    return found;
                }
            }
        }
        return found;
    }
}
