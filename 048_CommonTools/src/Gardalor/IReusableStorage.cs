/*
 * Pool contract: acquire an array of a given size, later release it.
 */
namespace Gardalor
{
    public interface IReusableStorage<T>
    {
        T[] AcquireData(int size);
        void ReleaseData(T[] array);
    }
}
