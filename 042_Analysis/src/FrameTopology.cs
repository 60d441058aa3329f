/// <summary>The frame topology handed to a clusterization (ClusterizeHandler); no member of it is used here.</summary>
public class FrameTopology
{
}
