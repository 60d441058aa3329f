/// <summary>
/// Contract for raising or lowering a consumer count by an amount.
/// </summary>
public interface IConsumerCounter
{
    void AddConsumers(int cnt);
    void DelConsumers(int cnt);
}
