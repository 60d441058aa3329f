using System.Collections.Generic;
using System.Drawing;
using Gardalor;
using Gardalor.Analysis;

public class ObjectClusterCollection : ObjectClusterCollectionBase
{
    public void ProcessItem(LearnedClustersItem item, string name)
    {
        _yxhWhczdozFEtbxAIoyNIPEc0bbA(item, name);
    }

    /// <summary>
    /// Determines whether classifier is initialized.
    /// </summary>
    /// <value> true if this instance is initialized, false if not. </value>
    public bool HasClusters
    {
        // False both when the cluster list is null and when it is empty, so the getters below
        // never index into a missing list.
        get { return _MtPzD9keekh775qcpY8UUdCFRgQ != null && _MtPzD9keekh775qcpY8UUdCFRgQ.Count > 0; }
    }

    public int FirstClusterLabel
    {
        // Falls back to 0 when there are no clusters, so callers cannot tell "no clusters" from a
        // real label of 0.
        get { return HasClusters ? _MtPzD9keekh775qcpY8UUdCFRgQ[0]._z6scIbOT0DXC18CyA1Zh5qffP62 : 0; }
    }
    public double MinObjHeight
    {
        get { return HasClusters ? _MtPzD9keekh775qcpY8UUdCFRgQ[0].GetMinObjectHeight() : 0; }
    }

    /// <summary>
    /// The image returned through the out parameter is discarded, and false is always passed as the
    /// last argument.
    /// </summary>
    public List<ClassifiedObject> FindObjects(Gardalor.ImageData image, int width, int height, List<Rectangle> zones, int maxCount, StorageFactory factory)
    {
        Gardalor.ImageData dummy;
        return _dpBAzSlbHtBZFPKMGIoN6ZN9m8BA(image, width, height, _MtPzD9keekh775qcpY8UUdCFRgQ, zones, maxCount, factory, out dummy, false);
    }
};
