/// <summary>An array shared by consumers: each adds itself and releases itself; the array is dropped when the last one released it.</summary>
internal class ReusableArray<T>
{
    private int _consumers;

    public ReusableArray(T[] array)
    {
        Array = array;
    }

    public T[] Array { get; private set; }

    public void AddConsumers(int count)
    {
        System.Threading.Interlocked.Add(ref _consumers, count);
    }

    public void Release()
    {
        if (System.Threading.Interlocked.Decrement(ref _consumers) <= 0)
        {
            Array = null;
        }
    }
}
