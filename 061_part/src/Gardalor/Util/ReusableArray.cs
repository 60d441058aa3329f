namespace Gardalor.Util
{
    /// <summary>A part of a pooled array (Data from Offset, Length bytes) that its consumers share; DelConsumers releases them.</summary>
    public class ReusableArray<T>
    {
        private int _consumers;

        public ReusableArray(T[] data, int offset, int length)
        {
            Data = data;
            Offset = offset;
            Length = length;
        }

        public T[] Data { get; }

        public int Offset { get; }

        public int Length { get; }

        public int Consumers => _consumers;

        public void AddConsumers(int count)
        {
            System.Threading.Interlocked.Add(ref _consumers, count);
        }

        public void DelConsumers(int count)
        {
            System.Threading.Interlocked.Add(ref _consumers, -count);
        }
    }
}
