namespace Gardalor
{
    /// <summary>
    /// A service that works between Start and Stop.
    /// </summary>
    public interface IStartable
    {
        void Start();

        void Stop();
    }
}
