/// <summary>
/// Summary of one cluster: arrays of means and deviations, its index and its size.
/// </summary>
public struct ClusterStatistics
{
        public double[] Means;

        public double[] Deviations;

        public int ClusterIndex;

        public int Size;
}
