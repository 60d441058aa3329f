/// <summary>
/// One repository the tracking service offers for replication, replicated in ascending Order.
/// </summary>
public class TrackingItem
{
    public TrackingItem(string name, int order)
    {
        Name = name;
        Order = order;
    }

    public string Name { get; }

    public int Order { get; }
}
