using System.Collections.Generic;

/// <summary>
/// An item of learned clusters, handed to an object extractor (IObjectExtractor.Process) or a cluster
/// collection (ObjectClusterCollection.ProcessItem).
/// </summary>
public class _ItztaTeVWTa4t5rF4uRDjAqRxJA
{
    public _ItztaTeVWTa4t5rF4uRDjAqRxJA(List<_SK5bWqtpIe1vSzLKR8Pz6I5MArP> clusters)
    {
        Clusters = clusters;
    }

    public List<_SK5bWqtpIe1vSzLKR8Pz6I5MArP> Clusters { get; }
}
