/// <summary>The frame topology handed to a clusterization (ClusterizeHandler); no member of it is used here.</summary>
public class _yIGDOnaXfq7KBK6R6gRFj4uI8ex
{
}
